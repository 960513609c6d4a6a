/*
 * Builds the drawer's navigation rows, one per entry in a fixed static table, and tracks which row
 * is selected. The constructor inflates each row, fills its icon and label, and wires its click to
 * SetSelectedIndex. A click on the row that is already selected raises SelectedItemClick. A click
 * on any other row changes SelectedIndex and then raises SelectionChanged. Every change to
 * SelectedIndex, whether from a click or from SetSelectedIndexFromViewModel, recolours all rows,
 * matching child position to table position.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.Data.UI;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Calendar;
using FenleDor.UI.ViewModels.Settings;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// The registered Java name lets layout XML and the Android runtime refer to this view.
    /// </summary>
    [Register("fenledor.droid.views.DrawerNavigationItemsView")]
    class DrawerNavigationItemsView : LinearLayout
    {
        /// <summary>
        /// Used when the runtime wraps an existing Java instance; it skips the row setup done by
        /// the other constructors.
        /// </summary>
        protected DrawerNavigationItemsView(
            IntPtr javaReference,
            JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {

        }

        /// <summary>
        /// Table order sets the row order and the index passed in SelectionChanged, so row 0 is the
        /// dashboard.
        /// </summary>
        static readonly NavigationItem[] NavigationItems = new[]
        {
            NavigationItem.ForViewModel<DashboardViewModel>(Resource.String.dashboard, Glyph.Dashboard),
            NavigationItem.ForViewModel<CalendarWeekViewModel>(Resource.String.calendar, Glyph.Calendar),
            NavigationItem.ForViewModel<TasksViewModel>(Resource.String.tasks, Glyph.Tasks),
            NavigationItem.ForViewModel<ExamsViewModel>(Resource.String.exams, Glyph.Exams),
            NavigationItem.ForViewModel<ScheduleViewModel>(Resource.String.schedule, Glyph.Schedule),
            NavigationItem.ForViewModel<SettingsViewModel>(Resource.String.settings, Glyph.Settings)
        };

        /// <summary>
        /// Raised when the row that is already selected is clicked again.
        /// </summary>
        public event EventHandler SelectedItemClick;
        /// <summary>
        /// Raised only by a click that changes the selection, not when SelectedIndex is assigned
        /// from code.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        readonly Color _itemColor, _itemColorSelected;

        /// <summary>
        /// Starts at 0, so the first row is drawn as selected until something else is chosen.
        /// </summary>
        int selectedIndex;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // Assigning the current index does nothing, so no repaint happens.
                if (selectedIndex != value)
                {
                    this.selectedIndex = value;
                    this.UpdateSelectedState();
                }
            }
        }

        public DrawerNavigationItemsView(Context context)
            : this(context, null)
        {

        }

        public DrawerNavigationItemsView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {

        }

        public DrawerNavigationItemsView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            _itemColor = ContextCompatEx.GetColor(context, Resource.Color.cool_blue_translucent);

            var themeAccentColor = new TypedValue();
            // With resolveRefs true, a colour reference is followed so that Data holds the final
            // colour value.
            context.Theme.ResolveAttribute(Resource.Attribute.colorAccent, themeAccentColor, true);

            _itemColorSelected = new Color(themeAccentColor.Data);

            var inflater = LayoutInflater.FromContext(context);

            for (var i = 0; i < NavigationItems.Length; i++)
            {
                var item = NavigationItems[i];

                // With attachToRoot false, the row gets layout params from this parent but is
                // added explicitly below.
                var itemView = inflater.Inflate(Resource.Layout.DrawerNavigationItem, this, false);

                var icon = itemView.FindViewById<Icon>(Resource.Id.drawer_navigation_item_icon);
                var txt = itemView.FindViewById<RobotoTextView>(Resource.Id.drawer_navigation_item_text);

                icon.Glyph = item.Glyph;
                txt.SetText(item.TextResourceId);

                this.UpdateSelectedState(icon, txt, i == this.SelectedIndex);

                // Each row's handler captures its own copy, because the loop variable is shared
                // across iterations.
                var pos = i;
                itemView.Click += (s, e) => this.SetSelectedIndex(pos);

                this.AddView(itemView);
            }
        }

        /// <summary>
        /// CalendarMonthViewModel has no row of its own, so it selects the calendar row. Any type
        /// not in the table throws NotSupportedException. This method never raises
        /// SelectionChanged.
        /// </summary>
        public void SetSelectedIndexFromViewModel(Type viewModelType)
        {
            var realViewModelType = viewModelType;

            if (viewModelType == typeof(CalendarMonthViewModel))
            {
                realViewModelType = typeof(CalendarWeekViewModel);
            }

            int matchingIndex = NavigationItems.FirstIndexOf(x => x.ViewModelType == realViewModelType);

            if (matchingIndex == -1)
            {
                throw new NotSupportedException("View model type '{0}' not found in drawer navigation items.".WithArgs(viewModelType.FullName));
            }

            this.SelectedIndex = matchingIndex;
        }

        /// <summary>
        /// Tapping row 2 while row 2 is selected raises SelectedItemClick; tapping row 3 instead
        /// repaints and raises SelectionChanged with index 3.
        /// </summary>
        void SetSelectedIndex(int index)
        {
            if (this.selectedIndex == index)
            {
                var itemClick = this.SelectedItemClick;

                if (itemClick != null)
                {
                    itemClick(this, EventArgs.Empty);
                }

                return;
            }

            this.SelectedIndex = index;

            var selectionChanged = this.SelectionChanged;

            if (selectionChanged != null)
            {
                // Listeners get the table entry, so they can read its ViewModelType.
                selectionChanged(this, new SelectionChangedEventArgs(index, NavigationItems[index]));
            }
        }

        void UpdateSelectedState()
        {
            // Relies on child i having been built from NavigationItems[i] by the constructor.
            for (var i = 0; i < this.ChildCount; i++)
            {

                var child = this.GetChildAt(i);

                var icon = child.FindViewById<Icon>(Resource.Id.drawer_navigation_item_icon);
                var txt = child.FindViewById<RobotoTextView>(Resource.Id.drawer_navigation_item_text);

                this.UpdateSelectedState(icon, txt, i == this.SelectedIndex);
            }
        }

        /// <summary>
        /// The selected row uses the theme accent colour and the medium typeface, while the others
        /// use the translucent colour and the regular one.
        /// </summary>
        void UpdateSelectedState(Icon iconView, RobotoTextView textView, bool selected)
        {
            var textColor = selected ? _itemColorSelected : _itemColor;

            iconView.SetTextColor(textColor);
            textView.SetTextColor(textColor);

            textView.RobotoTypeface = selected ? RobotoTypeface.RobotoMedium : RobotoTypeface.RobotoRegular;
        }

        public class SelectionChangedEventArgs : EventArgs
        {
            public int SelectedIndex { get; private set; }
            public NavigationItem SelectedItem { get; private set; }

            public SelectionChangedEventArgs(int selectedIndex, NavigationItem selectedItem)
            {
                this.SelectedIndex = selectedIndex;
                this.SelectedItem = selectedItem;
            }
        }
    }
}
