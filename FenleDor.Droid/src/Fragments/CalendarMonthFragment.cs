/*
 * Hosts the month calendar screen in portrait. When the view is created, it attaches the month
 * pager adapter with the fragment's binding context and sets card adapters on the agenda and task
 * lists. Tapping an item resolves the navigation service and opens the tapped entry or task,
 * passing the tapped view along. Each task row weakly subscribes to its Task and reapplies its
 * styles when completion or due date changes.
 */
using System;
using Android.Content.PM;
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenleDor.Droid.Common;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.Calendar;
using MvvmCross;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Views;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.WeakSubscription;
using FenleDor.Scheduling;
using Task = FenleDor.Data.Task;

namespace FenleDor.Droid.Fragments
{
	/// <summary>
	/// Registers a fixed Java class name for this fragment type.
	/// </summary>
	[Register("fenledor.droid.fragments.CalendarMonthFragment")]
	public class CalendarMonthFragment : CalendarFragment<CalendarMonthViewModel>
	{
		public override int LayoutResourceId => Resource.Layout.fragment_calendar_month;

		public override int? MenuResourceId => Resource.Menu.calendar_month;

		public override ScreenOrientation RequestedOrientation => ScreenOrientation.Portrait;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The pager and lists are looked up inside the view returned by the base call.
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			var bindingContext = (IMvxAndroidBindingContext)BindingContext;
			var pager = view.FindViewById<MvxViewPager>(Resource.Id.pager);
			pager.Adapter = new CalendarMonthAdapter(Activity, bindingContext);

			// The fragment's binding context is pushed onto the MvvmCross stack while the list
			// adapters are created and popped when the using block ends.
			using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(bindingContext))
			{
				var agendaList = view.FindViewById<StaticListView>(Resource.Id.agenda_list);
				agendaList.Adapter = new FullWidthCardAdapter(Activity);
				agendaList.OnItemClick += AgendaListOnItemClick;

				var taskList = view.FindViewById<StaticListView>(Resource.Id.task_list);
				taskList.Adapter = new TasksAdapter(Activity);
				taskList.OnItemClick += TaskListOnItemClick;
			}

			return view;
		}

		private void AgendaListOnItemClick(object sender, StaticListView.ItemClickEventArgs e)
		{
			// The tapped item's data context is cast to AgendaEntry, so any other type in this
			// list throws.
			Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntry((AgendaEntry)e.DataContext, e.View);
		}

		private void TaskListOnItemClick(object sender, StaticListView.ItemClickEventArgs e)
		{
			Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity<Task>((Task)e.DataContext, e.View);
		}

		private class TasksAdapter : FullWidthCardAdapter
		{
			public TasksAdapter(Android.Content.Context context) : base(context)
			{
			}

			protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
			{
				// Tasks use their own row view so the ITaskListItem styling can be applied to
				// them.
				return new TaskListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
			}

			private class TaskListItemView : ListItemView, ITaskListItem
			{
				private IDisposable _subscription;
				private readonly Lazy<View> _colorView;
				private readonly Lazy<View> _innerView;
				private readonly Lazy<TextView> _titleView;
				private readonly Lazy<TextView> _subTitleView;
				private readonly Lazy<TextView> _captionView;

				public View ColorView => _colorView.Value;
				public View InnerView => _innerView.Value;
				public TextView TitleView => _titleView.Value;
				public TextView SubTitleView => _subTitleView.Value;
				public TextView CaptionView => _captionView.Value;

				public TaskListItemView(Android.Content.Context context, IMvxLayoutInflaterHolder layoutInflater, object dataContext, ViewGroup parent, int templateId) : base(context, layoutInflater, dataContext, parent, templateId)
				{
					// Lazy lookups run on first access, by which time Content has been inflated.
					_colorView = new Lazy<View>(() => Content.FindViewById(Resource.Id.color_view));
					_innerView = new Lazy<View>(() => Content.FindViewById(Resource.Id.inner_view));
					_titleView = new Lazy<TextView>(() => Content.FindViewById<TextView>(Resource.Id.title));
					_subTitleView = new Lazy<TextView>(() => Content.FindViewById<TextView>(Resource.Id.subtitle));
					_captionView = new Lazy<TextView>(() => Content.FindViewById<TextView>(Resource.Id.caption));

					// The handler runs on every data context change, so a row given a new task
					// resubscribes to it.
					BindingContext.DataContextChanged += (s, e) => OnDataContextChanged();

					OnDataContextChanged();
				}
					
				private void OnDataContextChanged()
				{
					// The old subscription is dropped first so a previous task no longer restyles
					// this row.
					_subscription?.Dispose();

					if (DataContext is Task task)
					{
						_subscription = task.WeakSubscribe(DataContextOnPropertyChanged);

						TaskListItemHelper.ApplyStyles(this, Content.Context);
					}
					else
					{
						// A data context that is not a Task leaves the row unsubscribed and
						// unstyled.
						_subscription = null;
					}
				}

				private void DataContextOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
				{
					// Only completion and due date changes trigger restyling; other task
					// properties are ignored.
					if (e.PropertyName.In("IsComplete", "DueDate"))
					{
						TaskListItemHelper.ApplyStyles(this, Content.Context);
					}
				}
			}
		}
	}
}
