/*
 * Fills the navigation drawer from a fixed static list, where each entry pairs a string resource,
 * an icon glyph and the view model type it opens. The adapter is built over that same list, and
 * GetView reads entries from it by position, inflating a row that shows the glyph and the text in
 * a lazily loaded Roboto Medium face.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FenleDor.Droid.Widgets;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Calendar;
using FenleDor.UI.ViewModels.Settings;

namespace FenleDor.Droid.Common
{
    public class DrawerMenuAdapter : ArrayAdapter<DrawerMenuAdapter.Item>
    {
        /// <summary>
        /// Order here is the drawer order, and the same position indexes it in GetView.
        /// </summary>
        public static readonly IList<Item> MenuItems = new List<Item>
        {
            Item.ForViewModel<DashboardViewModel>(Resource.String.root_dashboard, Glyph.Dashboard),
            Item.ForViewModel<CalendarWeekViewModel>(Resource.String.root_calendar, Glyph.Calendar),
            Item.ForViewModel<TasksViewModel>(Resource.String.root_tasks, Glyph.Tasks),
            Item.ForViewModel<ExamsViewModel>(Resource.String.root_exams, Glyph.Exams),
            Item.ForViewModel<ScheduleViewModel>(Resource.String.root_schedule, Glyph.Schedule),
            Item.ForViewModel<SearchViewModel>(Resource.String.root_search, Glyph.Search),
            Item.ForViewModel<SettingsViewModel>(Resource.String.settings, Glyph.Settings),
        };

        public class Item
        {
            public Item(int textResId, Glyph glyph)
            {
                TextResourceId = textResId;
                IconGlyph = glyph;
            }

            public int TextResourceId { get; private set; }

            public Glyph IconGlyph { get; private set; }

            /// <summary>
            /// Set only by ForViewModel; an Item made with the constructor alone leaves it null.
            /// </summary>
            public System.Type ViewModelType { get; private set; }

            public static Item ForViewModel<TViewModel>(int textResId, Glyph glyph)
            {
                var item = new Item(textResId, glyph)
                {
                    ViewModelType = typeof(TViewModel)
                };

                return item;
            }
        }

        private Typeface _typeface;

        /// <summary>
        /// The base adapter receives MenuItems, so its count and positions match the list GetView
        /// reads.
        /// </summary>
        public DrawerMenuAdapter(Context context) : base(context, 2131427628, MenuItems) { }

        /// <summary>
        /// The font asset is loaded once per adapter on first use and then reused for every row.
        /// </summary>
        private Typeface Typeface => _typeface ?? (_typeface = Typeface.CreateFromAsset(this.Context.Assets, "Fonts/Roboto-Medium.ttf"));

        /// <summary>
        /// Every call inflates a fresh row and sets the typeface, the glyph and the text for that
        /// position.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var inflater = (LayoutInflater)this.Context.GetSystemService(Context.LayoutInflaterService);

            var itemView = inflater.Inflate(Resource.Layout.ListItem_DrawerMenuItem, parent, false);

            var icon = itemView.FindViewById<Icon>(Resource.Id.item_icon);
            var itemText = itemView.FindViewById<TextView>(Resource.Id.item_text);

            itemText.SetTypeface(this.Typeface, TypefaceStyle.Normal);

            icon.Glyph = MenuItems[position].IconGlyph;
            itemText.SetText(MenuItems[position].TextResourceId);

            return itemView;
        }
    }
}
