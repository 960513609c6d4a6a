/*
 * Presents academic years as expandable groups, with each year's terms as child rows, inside a
 * Material dialog. A tap reports a year, a term, null for "none", or the repository's current
 * schedule to an IOnScheduleSetListener, and then the dialog dismisses itself. The constructor
 * keeps the caller's years collection and weakly subscribes to its changes, so new years arriving
 * while the dialog is open refresh the nested adapter and switch between the empty text and the
 * help text. OnCreateDialog reads ShowNew, AllowNone and the title id, so these must be set before
 * the dialog is built. TitleResId can also retitle a dialog that already exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using GarlaTix.MaterialDialogs;
using MvvmCross;
using MvvmCross.WeakSubscription;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.Extensions;
using FenleDor.Globalization;
using FenleDor.UI;
using FenleDor.UI.Annotations;
using FenleDor.Utility;
using static Android.Widget.ExpandableListView;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace FenleDor.Droid.Fragments.Dialogs
{
	public class AcademicSchedulePickerDialogFragment : DialogFragment,
        IOnChildClickListener,
        IOnGroupClickListener
	{
        #region OnScheduleSetListener

        /// <summary>
        /// The listener receives a year, a term, null when the "none" row is tapped, or the result
        /// of GetCurrentScheduleAsync when the neutral button is pressed.
        /// </summary>
        public interface IOnScheduleSetListener
        {
            void OnScheduleSet(IAcademicSchedule schedule);
        }

        #endregion
        
        #region Fields

        /// <summary>
        /// Set only by the parameterized constructor, so a fragment built with the parameterless
        /// one has no context for OnCreateDialog or the adapter.
        /// </summary>
        private readonly Context _context;
        private IOnScheduleSetListener _listener;

        /// <summary>
        /// When a collection is passed in, this holds that same instance, so the adapter and the
        /// click handlers index into live data by position.
        /// </summary>
        private readonly ObservableCollection<AcademicYear> _years;
        
        /// <summary>
        /// Kept in a field so the weak subscription stays referenced for as long as the fragment
        /// lives.
        /// </summary>
        [UsedImplicitly]
        private readonly IDisposable _yearsSubscription;

	    private readonly string _helpText;

        private ExpandableListView _acScheduleSelector;

        #endregion
        
        #region Props

        public IAcademicSchedule SelectedSchedule { get; private set; }

        public bool ShowNew { get; set; }

        public bool AllowNone { get; set; }

        /// <summary>
        /// This is the default title. OnCreateDialog reads the field, so a TitleResId set earlier
        /// replaces it.
        /// </summary>
        private int _titleResId = Resource.String.picker_title_academic_schedule;

        /// <summary>
        /// The setter stores the id for the next dialog build. When the helper yields a current
        /// Dialog, the setter also retitles that dialog; otherwise only the stored id changes.
        /// </summary>
        public int TitleResId
        {
            set
            {
                _titleResId = value;

                MonoDroidHelper.SafeGet<AcademicSchedulePickerDialogFragment, Dialog>(
                    this, x => x.Dialog)?.SetTitle(value);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the context, listener and years unset. OnCreateDialog dereferences _context, so
        /// this instance can't build its dialog.
        /// </summary>
        public AcademicSchedulePickerDialogFragment() { }

        public AcademicSchedulePickerDialogFragment(
            Context context,
            IOnScheduleSetListener listener,
            ObservableCollection<AcademicYear> years, 
            IAcademicSchedule selectedSchedule,
            string helpText)
        {
            _context = context;
            _listener = listener;

		    _helpText = helpText;

            // A null argument gets an empty collection with no subscription, so Any() and the
            // adapter's Count work without null checks.
            if (years != null)
            {
                _years = years;
                _yearsSubscription = _years.WeakSubscribe(OnYearsCollectionChanged);
            }
            else
            {
                _years = new ObservableCollection<AcademicYear>();
            }

            SelectedSchedule = selectedSchedule;
            ShowNew = true;
            AllowNone = true;

            // Retaining the instance keeps the context, listener and collection across
            // configuration changes, none of which could be restored from a bundle.
            RetainInstance = true;
        }

        #endregion

        #region Methods

        public void SetOnScheduleSetListener(IOnScheduleSetListener listener)
        {
            _listener = listener;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var inflater = (LayoutInflater)this._context.GetSystemService(Context.LayoutInflaterService);
            var listView =
            inflater.Inflate(Resource.Layout.dialog_academic_schedule_selector, null);

		    ((TextView)listView.FindViewById(Resource.Id.help_text)).Text = _helpText;

            _acScheduleSelector = listView.FindViewById<ExpandableListView>(Resource.Id.listview);

            _acScheduleSelector.SetAdapter(new AcademicYearAdapter(this, _acScheduleSelector, _years, SelectedSchedule));
            _acScheduleSelector.SetOnGroupClickListener(this);
            _acScheduleSelector.SetOnChildClickListener(this);
            // Single choice mode lets SetItemChecked below highlight exactly one row.
            _acScheduleSelector.ChoiceMode = ChoiceMode.Single;

            var builder = new MaterialDialog.Builder(_context)
                .Title(_titleResId)
                .CustomView(listView, false);
            
            // Example: with zero years, the "none" row is hidden, empty_text shows, help_text
            // hides and no neutral button is added.
            var hasSchedules = _years.Any();

            // The "none" row is hidden when there is nothing to choose or when AllowNone is false.
            // Its Selected state is set before it is hidden.
            if (!hasSchedules || !AllowNone)
            {
                var noneView = listView.FindViewById(Resource.Id.none);

                noneView.Selected = SelectedSchedule == null;
                noneView.Visibility = ViewStates.Gone;
            }
            
            if (!hasSchedules)
            {
                listView.FindViewById<View>(Resource.Id.empty_text).Visibility = ViewStates.Visible;
                listView.FindViewById<View>(Resource.Id.help_text).Visibility = ViewStates.Gone;
            }
            else
            {
                // The "none" row gets its click handler only when years exist, because it stays
                // hidden otherwise.
                var noneTextView = (TextView)listView.FindViewById(Resource.Id.none);
                noneTextView.Click += this.SetNoneOnClick;

                listView.FindViewById<View>(Resource.Id.empty_text).Visibility = ViewStates.Gone;

                // Preselection happens only for a real selection, meaning one that is non-null and
                // has a non-empty Guid.
                if (SelectedSchedule != null && !SelectedSchedule.Guid.IsEmpty())
                {
                    var term = SelectedSchedule as AcademicTerm;
                    int pos;

                    // A term is a child row, so it has a flat position only after its year is
                    // expanded. Example: a term at index 2 of year 1, with year 0 collapsed, gives
                    // flat rows 0 for year 0, 1 for year 1, and 2 to 4 for its terms, so the term
                    // is at flat position 4.
                    if (term != null) // then we need to expand the year!
                    {
                        var groupPos = _years.FirstIndexOf(x => x.Guid == term.YearGuid);

                        if (groupPos >= 0)
                        {
                            _acScheduleSelector.ExpandGroup(groupPos, false);
                        }

                        pos =
                            _acScheduleSelector.GetFlatListPosition(
                                ExpandableListView.GetPackedPositionForChild(
                                    groupPos, 
                                    term.Year.Terms.FirstIndexOf(x => x.Guid == term.Guid)));
                    }
                    else
                    {
                       // A year is a group row, so its flat position comes straight from its index
                       // in _years.
                       pos =
                           _acScheduleSelector.GetFlatListPosition(
                               ExpandableListView.GetPackedPositionForGroup(
                                   _years.FirstIndexOf(x => x.Guid == SelectedSchedule.Guid)));
                    }

                    // GetFlatListPosition returns -1 when the packed position has no visible row,
                    // so checking a row is skipped in that case.
                    if (pos > -1)
                    {
                        _acScheduleSelector.SetItemChecked(pos, true);
                    }
                }

                // The neutral button exists only when years exist. Its callback below reports
                // GetCurrentScheduleAsync's result rather than null.
                builder.NeutralText(Resource.String.academic_schedule_none_button);
            }

            if (ShowNew)
            {
                // The add button and the alternative empty text appear only when ShowNew is set
                // and the feature check passes. The async check's result is read synchronously
                // here.
                if (Mvx.IoCProvider.Resolve<IFeatureService>().CanUseFeatureAsync(Feature.AcademicSchedules).GetResult())
                {
                    builder.PositiveText(Resource.String.add_button_title);
                    listView.FindViewById<LonelyView>(Resource.Id.empty_text).SetText(Resource.String.academic_schedule_empty_text);
                }    
            }

            builder.Callback(new DialogHelper.ButtonCallbackShim(
                positive: async () =>
                {
                    // ShowNew is checked again at click time before navigating to the year input
                    // screen.
                    if (ShowNew)
                    {
                        await Mvx.IoCProvider.Resolve<INavigationService>()
                            .Navigate<UI.ViewModels.Input.AcademicYearInputViewModel>();
                    }
                },
                neutral: async () =>
                {
                    // The neutral callback awaits the repository's current schedule, hands it to
                    // the listener, and then dismisses.
                    _listener.OnScheduleSet(await Mvx.IoCProvider.Resolve<IAcademicYearRepository>().GetCurrentScheduleAsync());
                    Dismiss();
                }));

            return builder.Build();
        }
        
        /// <summary>
        /// Passing null to the listener means no schedule.
        /// </summary>
        private void SetNoneOnClick(object sender, EventArgs e)
        {
            this._listener.OnScheduleSet(null);
            this.Dismiss();
        }

        /// <summary>
        /// Returning true consumes the click, so the list never toggles the group on a tap.
        /// Expansion goes through the term_count view instead. GetGroupView's container click also
        /// calls this method directly.
        /// </summary>
        public bool OnGroupClick(ExpandableListView parent, View clickedView, int groupPosition, long id)
        {
            _listener.OnScheduleSet(this._years[groupPosition]);
            this.Dismiss();

            return true;
        }

        /// <summary>
        /// The year is indexed first and then its term, matching the adapter's group and child
        /// layout.
        /// </summary>
        public bool OnChildClick(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
        {
            _listener.OnScheduleSet(this._years[groupPosition].Terms[childPosition]);
            this.Dismiss();

            return true;
        }

        /// <summary>
        /// When no dialog exists, nothing is done. Otherwise the adapter is refreshed and help_text
        /// and empty_text switch as the collection goes between empty and non-empty.
        /// </summary>
        private void OnYearsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var dialog = MonoDroidHelper.SafeGet<AcademicSchedulePickerDialogFragment, Dialog>(
               this, x => x.Dialog);

            if (dialog != null)
            {
                var lv = dialog.FindViewById<ExpandableListView>(Resource.Id.listview);
                ((AcademicYearAdapter)lv.ExpandableListAdapter).NotifyDataSetChanged();

                dialog.FindViewById<View>(Resource.Id.help_text).Visibility = _years.Any() ? ViewStates.Visible : ViewStates.Gone;
                dialog.FindViewById<View>(Resource.Id.empty_text).Visibility = _years.Any() ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        #endregion

        #region AcademicYearAdapter
        /// <summary>
        /// Groups are _years and children are each year's Terms, read live by index. Rows whose
        /// Guid matches the schedule given at construction are marked Selected.
        /// </summary>
        private class AcademicYearAdapter : BaseExpandableListAdapter
        {
            #region Fields
            private readonly AcademicSchedulePickerDialogFragment _dialog;
            private readonly ExpandableListView _listView;
            private readonly LayoutInflater _layoutInflater;
            private readonly IList<AcademicYear> _years;
            private readonly IAcademicSchedule _selectedSchedule;

            private readonly string _termsFormat;

            #endregion

            #region Props
            public override int GroupCount => this._years.Count;
            public override bool HasStableIds => true;
            #endregion

            #region Constructors
            public AcademicYearAdapter(AcademicSchedulePickerDialogFragment dialog, ExpandableListView listView, IList<AcademicYear> years, IAcademicSchedule selectedSchedule)
            {
                this._dialog = dialog;
                this._listView = listView;
                this._layoutInflater = (LayoutInflater)dialog._context.GetSystemService(Context.LayoutInflaterService);
                this._selectedSchedule = selectedSchedule;
                this._years = years;

                // Builds a plural format such as "{0:<single>;<plural>}" for PluralFormatProvider,
                // with the singular form first and the plural form second.
                this._termsFormat = "{0:" + dialog._context.GetString(Resource.String.plural_fmt_term_single) + ";" + dialog._context.GetString(Resource.String.plural_fmt_term) + "}";
            }
            #endregion

            #region Methods
            /// <summary>
            /// Always returns null, and GetChild does the same. Row views read _years directly
            /// instead of going through these objects.
            /// </summary>
            public override Java.Lang.Object GetGroup(int groupPosition)
            {
                return null;
            }

            /// <summary>
            /// Ids are plain positions: the group index here and the child index in GetChildId.
            /// </summary>
            public override long GetGroupId(int groupPosition)
            {
                return groupPosition;
            }

            public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
            {
                return null;
            }

            public override long GetChildId(int groupPosition, int childPosition)
            {
                return childPosition;
            }

            public override int GetChildrenCount(int groupPosition)
            {
                return this._years[groupPosition].Terms.Count;
            }

            public override bool IsChildSelectable(int groupPosition, int childPosition)
            {
                return true;
            }

            /// <summary>
            /// A new view is inflated on every call, and convertView is not reused. Because the
            /// click handlers below are added with +=, reusing a view would stack handlers on it.
            /// </summary>
            public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
            {
                var view = this._layoutInflater.Inflate(Resource.Layout.academicschedule_picker_group, null);

                AcademicYear year = this._years[groupPosition];

                var selected = _selectedSchedule != null && _selectedSchedule.Guid == year.Guid;

                // Tapping the row's container selects the year by calling the dialog's
                // OnGroupClick directly.
                view.FindViewById(Resource.Id.container).Click += (s, e) => this._dialog.OnGroupClick(this._listView, view, groupPosition, GetGroupId(groupPosition));

                var nameView = view.FindViewById<TextView>(Resource.Id.name);
                var datesView = view.FindViewById<TextView>(Resource.Id.dates);

                nameView.Text = year.ToString();
                datesView.Text = year.Dates;

                nameView.Selected = selected;
                datesView.Selected = selected;

                var term_count = view.FindViewById<TextView>(Resource.Id.term_count);

                // The count goes through the plural format built in the constructor. For example,
                // 1 term uses the singular form and 3 terms use the plural form.
                term_count.Text = string.Format(new PluralFormatProvider(true), _termsFormat, year.Terms.Count);

                // Tapping the count toggles the group. This is the only route to expansion,
                // because OnGroupClick consumes group taps.
                term_count.Click += (s, e) =>
                {
                    if (this._listView.IsGroupExpanded(groupPosition))
                    {
                        this._listView.CollapseGroup(groupPosition);
                    }
                    else
                    {
                        this._listView.ExpandGroup(groupPosition, true);
                    }
                };

                return view;
            }

            public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
            {
                // Child rows attach no handlers, so reusing convertView here is harmless.
                var view = convertView ?? this._layoutInflater.Inflate(Resource.Layout.academicschedule_picker_child, null);

                AcademicTerm term = this._years[groupPosition].Terms[childPosition];

                // Selection is matched by Guid against the schedule given when the adapter was
                // created.
                var selected = _selectedSchedule != null && _selectedSchedule.Guid == term.Guid;

                var nameView = view.FindViewById<TextView>(Resource.Id.child_name);
                var datesView = view.FindViewById<TextView>(Resource.Id.child_dates);

                nameView.Text = term.Name;
                datesView.Text = term.Dates;

                nameView.Selected = selected;
                datesView.Selected = selected;

                return view;
            }

            #endregion

        }
        #endregion
    }
}
