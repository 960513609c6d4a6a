/*
 * Wraps one agenda list row so its layout can be swapped when the entry's state changes, while
 * posing as an MvvmCross list item view. A binding context holds the entry, and a weak
 * subscription to the entry's property changes triggers restyling whenever State or the task
 * counts change. ApplyStylesForCurrentState inflates the template for the current state into
 * Content and sets the card's elevation, height, margins and spacing. Attach and detach callbacks
 * on Content park the data context while the row is off-window and restore it on re-attach.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Java.Interop;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.WeakSubscription;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.Scheduling;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace FenleDor.Droid.Fragments
{
    /// <summary>
    /// Wrapper around a list item that allows animations to occur between different templates. Implements the MvxListItemView interface
    /// to impersonate an MvxListItemView.
    /// </summary>
    public class AgendaEntryListItemView : Object, IMvxListItemView, View.IOnAttachStateChangeListener
    {
        /// <summary>
        /// Pixel sizes read once for every instance in the static constructor, from the application
        /// context's resources.
        /// </summary>
        private static int _currentEntryHeight;
        private static int _futureEntryHeight;
        private static int _pastEntrySpacing;
        private static int _currentEntrySpacing;
        private static int _futureEntrySpacing;
        private static int _pastEntryElevation;
        private static int _currentEntryElevation;
        private static int _futureEntryElevation;

        private IDisposable _listener;

        private readonly IMvxAndroidBindingContext _bindingContext;
        private ViewGroup _parent;
        private View _content;
        private object _cachedDataContext;
        private bool _isAttachedToWindow;
        private AgendaEntryState? _currentState;
        private int _minimumSpacing;

        static AgendaEntryListItemView()
        {
            var resources = Android.App.Application.Context.Resources;

            _currentEntryHeight = resources.GetDimensionPixelSize(Resource.Dimension.agenda_entry_current_height);
            _futureEntryHeight = resources.GetDimensionPixelSize(Resource.Dimension.agenda_entry_future_height);

            _pastEntrySpacing = resources.GetDimensionPixelSize(Resource.Dimension.agenda_entry_past_spacing);
            _currentEntrySpacing = resources.GetDimensionPixelSize(Resource.Dimension.agenda_entry_current_spacing);
            _futureEntrySpacing = resources.GetDimensionPixelSize(Resource.Dimension.agenda_entry_future_spacing);

            // Elevations are fixed dp values converted to pixels: current 4dp, future 2dp, past
            // 1dp, so nearer entries sit higher.
            _currentEntryElevation = DisplayHelper.DpsToPixels(resources.DisplayMetrics, 4);
            _futureEntryElevation = DisplayHelper.DpsToPixels(resources.DisplayMetrics, 2);
            _pastEntryElevation = DisplayHelper.DpsToPixels(resources.DisplayMetrics, 1);
        }

        /// <summary>
        /// Only Past gets its own layout; Current, Future and any other state share the default
        /// template.
        /// </summary>
        private static int GetTemplateIdForState(AgendaEntryState state)
        {
            switch (state)
            {
                case AgendaEntryState.Past:
                    return Resource.Layout.AgendaEntryListItem_Past;
                default:
                    return Resource.Layout.AgendaEntryListItem;
            }
        }

        public int MinimumSpacing
        {
            get => _minimumSpacing;
            // Requests a new layout only when the value really changes. Content must already be
            // inflated, since it is used without a null check.
            set
            {
                if (!Equals(_minimumSpacing, value))
                {
                    _minimumSpacing = value;

                    this.Content.RequestLayout();
                }
            }
        }

        /// <summary>
        /// The entry goes straight into the binding context, bypassing the attach-aware DataContext
        /// setter. The change handler is hooked only after the first subscription and styling, so
        /// those steps run once here and are not repeated by the event.
        /// </summary>
        public AgendaEntryListItemView(Context context, IMvxLayoutInflaterHolder layoutInflater, AgendaEntry dataContext, ViewGroup parent)
        {
            this._bindingContext = new MvxAndroidBindingContext(context, layoutInflater, dataContext);

            this._parent = parent;

            this.ListenForStateChange();

            this.ApplyStylesForCurrentState();

            this._bindingContext.DataContextChanged += this.BindingContextOnDataContextChanged;
        }

        #region IOnAttachStateChangeListener

        /// <summary>
        /// Marks the row attached before restoring, so the DataContext setter below takes its
        /// attached branch and writes to the binding context.
        /// </summary>
        public void OnViewAttachedToWindow(View attachedView)
        {
            this._isAttachedToWindow = true;

            // When re-attaching, there isn't a datacontext update
            // because it goes from null -> same value.
            if (this._cachedDataContext != null && this.DataContext == null)
            {
                this.DataContext = this._cachedDataContext;
            }
        }

        /// <summary>
        /// The order matters: the context is cached first, then cleared while _isAttachedToWindow
        /// is still true. If the flag were cleared first, the setter would write null into
        /// _cachedDataContext and the entry would be lost.
        /// </summary>
        public void OnViewDetachedFromWindow(View detachedView)
        {
            this._cachedDataContext = this.DataContext;
            this.DataContext = null;

            this._isAttachedToWindow = false;
        }

        #endregion

        #region IMvxListItemView Members

        public IMvxBindingContext BindingContext
        {
            get { return this._bindingContext; }
            // The binding context is created once in the constructor and cannot be replaced.
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

        public View Content
        {
            get { return this._content; }
            set
            {
                // Each newly inflated content view gets this object as its attach listener, which
                // drives the cache and restore logic above.
                this._content = value;
                this._content.AddOnAttachStateChangeListener(this);
            }
        }

        public virtual object DataContext
        {
            get
            {
                return this._bindingContext.DataContext;
            }
            set
            {
                // While detached, the value is only cached and the binding context is cleared, so
                // no bindings run off-window. OnViewAttachedToWindow applies the cached value
                // later.
                if (this._isAttachedToWindow)
                {
                    this._bindingContext.DataContext = value;
                }
                else
                {
                    this._cachedDataContext = value;
                    this._bindingContext.DataContext = null;
                }
            }
        }

        /// <summary>
        /// Set by ApplyStylesForCurrentState to the layout chosen for the entry's state.
        /// </summary>
        public int TemplateId
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// Drops any earlier subscription before subscribing to the new entry. A null entry, for
        /// example after a detach, leaves no listener.
        /// </summary>
        private void ListenForStateChange()
        {
            var entry = (AgendaEntry)this.DataContext;

            this._listener?.Dispose();
            this._listener = entry?.WeakSubscribe(this.DataContextOnPropertyChanged);
        }

        private void BindingContextOnDataContextChanged(object sender, EventArgs e)
        {
            this.ListenForStateChange();

            // A null context (for example on detach) only stops listening. The existing views and
            // styles are kept until a real entry arrives.
            if (this.DataContext != null)
            {
                this.ApplyStylesForCurrentState();
            }
        }

        private void DataContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A State change may need a different template and a full restyle. Task-count changes
            // only redraw the pill.
            if (e.PropertyName == nameof(AgendaEntry.State))
            {
                this.ApplyStylesForCurrentState();
            }
            else if (e.PropertyName.In(nameof(AgendaEntry.TasksOverdue), nameof(AgendaEntry.TasksIncomplete), nameof(AgendaEntry.TasksComplete)))
            {
                this.UpdateTasksPill();
            }
        }

        private void ApplyStylesForCurrentState()
        {
            var entry = (AgendaEntry)this.DataContext;

            // Nothing can be inflated without an entry and a parent to take layout parameters
            // from.
            if (entry == null || this._parent == null) return;

            // When the state is unchanged, the inflated template and styles are still valid, so
            // only the task counts are refreshed.
            if (this._currentState != null && this._currentState == entry.State)
            {
                this.UpdateTasksPill();
                return;
            }

            this._currentState = entry.State;
            this.TemplateId = GetTemplateIdForState(entry.State);

            // Old bindings are cleared before the old view is removed and the new one is inflated,
            // so no stale views stay bound to the entry.
            this.BindingContext.ClearAllBindings();

            if (this.Content != null)
            {
                this._parent.RemoveView(this.Content);
            }
            
            // The parent is passed with attach set to false, so it supplies layout parameters
            // without the view being added to it. The Content setter registers the attach
            // listener.
            this.Content = this._bindingContext.BindingInflate(this.TemplateId, this._parent, false);

            var cardView = this.Content.FindViewById<CardView>(Resource.Id.Content);
            var background = cardView.FindViewById(Resource.Id.Background);
            var loadingProgress = cardView.FindViewById(Resource.Id.LoadingProgress);

            // A direct cast: the inflated view's layout parameters must be LinearLayout parameters
            // or null.
            var layoutParams = (LinearLayout.LayoutParams)this.Content.LayoutParameters;
            var backgroundParams = background.LayoutParameters;

            // Current and future cards get a fixed background height. Past cards keep the height
            // from their own template.
            if (entry.IsCurrent)
            {
                cardView.CardElevation = _currentEntryElevation;

                if (backgroundParams.Height != _currentEntryHeight)
                {
                    backgroundParams.Height = _currentEntryHeight;

                    background.RequestLayout();
                }
            }
            else if (entry.IsFuture)
            {
                cardView.CardElevation = _futureEntryElevation;

                if (backgroundParams.Height != _futureEntryHeight)
                {
                    backgroundParams.Height = _futureEntryHeight;

                    background.RequestLayout();
                }
            }
            else
            {
                cardView.CardElevation = _pastEntryElevation;
            }

            // Negative margins equal to the card's padding cancel that padding, e.g. PaddingLeft 6
            // gives LeftMargin -6. Only the left margin is compared, and all four margins are
            // rewritten together when it differs.
            if (layoutParams != null && layoutParams.LeftMargin != -cardView.PaddingLeft)
            {
                layoutParams.LeftMargin = -cardView.PaddingLeft;
                layoutParams.TopMargin = -cardView.PaddingTop;
                layoutParams.RightMargin = -cardView.PaddingRight;
                layoutParams.BottomMargin = -cardView.PaddingBottom;

                this.Content.RequestLayout();
            }

            var minimumSpacing = 0;

            // Spacing follows State: Past, Current, and every other state uses the future spacing.
            switch (entry.State)
            {
                case AgendaEntryState.Past:
                    minimumSpacing = _pastEntrySpacing;
                    break;
                case AgendaEntryState.Current:
                    minimumSpacing = _currentEntrySpacing;
                    break;
                default:
                    minimumSpacing = _futureEntrySpacing;
                    break;
            }

            this.MinimumSpacing = minimumSpacing;

            // On the current entry the loading indicator is faded to 30% opacity. Elsewhere it is
            // fully opaque.
            loadingProgress.Alpha = entry.IsCurrent ? 0.3f : 1f;

            this.UpdateTasksPill();
        }

        private void UpdateTasksPill()
        {
            var entry = (AgendaEntry)this.DataContext;

            var tasksView = this.Content.FindViewById<TextView>(Resource.Id.Tasks);
            
            if (entry == null || tasksView == null) return;

            var pillBackgroundColor = UserColors.Okay;

            // Colour priority: any overdue task gives Attention, otherwise any incomplete task
            // gives Warning, otherwise Okay.
            if (entry.TasksOverdue > 0)
            {
                pillBackgroundColor = UserColors.Attention;
            }
            else if (entry.TasksIncomplete > 0)
            {
                pillBackgroundColor = UserColors.Warning;
            }

            // Plural only when the count is not 1: 1 gives "1 TASK DUE", while 0 or 3 give "0
            // TASKS DUE" and "3 TASKS DUE". Mutate gives this view its own drawable state, so
            // recolouring one pill does not recolour others sharing the same background.
            tasksView.Text = $"{entry.TasksDue} TASK{(entry.TasksDue == 1 ? "" : "S")} DUE";
            ((GradientDrawable)(tasksView.Background.Mutate())).SetColor(pillBackgroundColor.ToNativeColor());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the weak property-change subscription when this wrapper is disposed.
                this._listener?.Dispose();
                this._listener = null;
            }

            base.Dispose(disposing);
        }
    }
}
