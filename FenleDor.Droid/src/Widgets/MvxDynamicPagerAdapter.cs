/*
 * Turns each item of a bound list into a pager page built from ItemTemplateId, with the item as
 * the page's data context. BoundItems holds the list and calls NotifyDataSetChanged when it
 * changes. The pager then asks GetItemPosition about each live page to move or drop it. The page
 * view itself is the pager's key object for InstantiateItem, DestroyItem and IsViewFromObject.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Makes one page per item of a bound list. A page keeps its place while an item with the same
    /// id (<see cref="GetItemId"/>) stays in the list.
    /// </summary>
    public class MvxDynamicPagerAdapter : PagerAdapter
    {
        private readonly BoundItems _items;

        protected MvxDynamicPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // This constructor sets only the item store. Context and BindingContext stay null.
            _items = new BoundItems(NotifyDataSetChanged);
        }

        /// <summary>
        /// Uses the Android binding context that is current on the registration stack when the
        /// adapter is constructed.
        /// </summary>
        public MvxDynamicPagerAdapter(Context context) : this(context, MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current)
        {
        }

        public MvxDynamicPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
            _items = new BoundItems(NotifyDataSetChanged);
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get => _items.Source;
            set => _items.Source = value;
        }

        public override int Count => _items.Count;

        public object GetItem(int position)
        {
            return _items[position];
        }

        /// <summary>
        /// The position of the item in the list, or -1 when it is not there.
        /// </summary>
        public int GetPosition(object item)
        {
            return _items.IndexOf(item);
        }

        /// <summary>
        /// Identifies an item across list changes; by default the item itself.
        /// </summary>
        public virtual Java.Lang.Object GetItemId(object item)
        {
            // The id is the item's hash code as text. Two items with equal hash codes therefore
            // count as the same page in GetItemPosition.
            return new Java.Lang.String(item?.GetHashCode().ToString());
        }

        protected virtual MvxViewPagerItem GetView(int position, object item)
        {
            return new MvxViewPagerItem(Context, BindingContext.LayoutInflaterHolder, item, ItemTemplateId);
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var view = GetView(position, GetItem(position));

            container.AddView(view);

            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var view = (MvxViewPagerItem)@object;

            container.RemoveView(view);
            // The view is disposed after removal. If that position is shown again, InstantiateItem
            // builds a fresh one.
            view.Dispose();
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // Example: pages show A, B, C, and B is removed, leaving A, C. C's page then reports
            // 1. B's id matches no item, so its page gets PositionNone and the pager destroys it.
            var id = GetItemId(((MvxViewPagerItem)@object).DataContext).ToString();

            for (var position = 0; position < Count; position++)
            {
                if (GetItemId(GetItem(position)).ToString() == id)
                {
                    return position;
                }
            }

            return PositionNone;
        }
    }
}
