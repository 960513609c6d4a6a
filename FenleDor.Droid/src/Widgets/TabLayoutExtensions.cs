using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;

namespace FenleDor.Droid.Widgets
{
    public static class TabLayoutExtensions
    {
        /// <summary>
        /// Links the tabs with the pager, with the tabs that the adapter's pages make.
        /// </summary>
        public static void SetupWithViewPager(this TabLayout tabLayout, ViewPager viewPager, MvxFixedPagerAdapter adapter)
        {
            tabLayout.SetupWithViewPager(viewPager);
            adapter.AttachTabLayout(tabLayout);
        }
    }
}
