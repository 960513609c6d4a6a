/*
 * Binds a ViewPager through MvvmCross. MvxViewPager forwards ItemsSource, ItemTemplateId and
 * SelectedItem to its MvxPagerAdapter. The adapter builds one MvxViewPagerItem per page by
 * inflating the template with the item as data context, tags each page with the item's hash code,
 * and refreshes when an observable source changes. SelectedItem works by position: setting it
 * posts a scroll to the item's index, and MvxViewPagerSelecteditemBinding reports a new value back
 * only after a page selection has settled to idle. Page views keep their data context only while
 * attached to a window and cache it otherwise.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.WeakSubscription;
using Android.Support.V4.Widget;

namespace FenleDor.Droid.Controls
{
    public class MvxViewPager : ViewPager
    {
        public new MvxPagerAdapter Adapter
        {
            get
            {
                // The as cast yields null for any adapter that is not an MvxPagerAdapter, and the
                // forwarding properties below then have no adapter to use.
                return base.Adapter as MvxPagerAdapter;
            }
            set
            {
                var current = this.Adapter;

                if (current == value)
                    return;

                if (current != null && value != null)
                {
                    // Copying the source and template into the incoming adapter means replacing
                    // the adapter keeps the pages the old one showed.
                    value.ItemsSource = current.ItemsSource;
                    value.ItemTemplateId = current.ItemTemplateId;
                }

                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get
            {
                return this.Adapter.ItemsSource;
            }
            set
            {
                this.Adapter.ItemsSource = value;
            }
        }

        public object SelectedItem
        {
            get
            {
                // The current page index is mapped back to its item with ElementAt on the items
                // source.
                return this.Adapter.GetRawItem(this.CurrentItem);
            }
            set
            {
                // The position is looked up when the posted action runs on the UI thread, not when
                // the setter is called.
                this.Post(() => this.SetSelectedItem(value));
            }
        }

        protected virtual void SetSelectedItem(object item)
        {
            // True asks the ViewPager to animate the scroll to the item's index.
            this.SetCurrentItem(this.Adapter.GetPosition(item), true);
        }

        public int ItemTemplateId
        {
            get
            {
                return this.Adapter.ItemTemplateId;
            }
            set
            {
                this.Adapter.ItemTemplateId = value;
            }
        }

        public MvxViewPager(Context context)
            : base(context)
        {
            this.Adapter = new MvxPagerAdapter(context);
            this.Initialize();
        }

        public MvxViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The template id comes from the MvxItemTemplate attribute in the layout XML.
            var listItemtemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            this.Adapter = new MvxPagerAdapter(context) { ItemTemplateId = listItemtemplateId };
            this.Initialize();
        }

        private void Initialize()
        {
            // PageSelected is hooked so that the view of each newly selected page gets OnSelected.
            this.PageSelected += OnPageSelected;
        }

        private void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            var item = this.GetCurrentItemView();

            if (item != null)
            {
                item.OnSelected();
            }
        }

        public MvxViewPagerItem GetCurrentItemView()
        {
            var currentItem = this.SelectedItem;
            // The tag was set in InstantiateItem as a boxed Java Integer, and FindViewWithTag
            // compares tags with equals, so a freshly boxed id for the same item matches.
            return currentItem != null ? FindViewWithTag(Adapter.GetItemId(currentItem)) as MvxViewPagerItem : null;
        }
    }

    public class MvxPagerAdapter : PagerAdapter
    {
        private readonly Context _context;
        private readonly IMvxAndroidBindingContext _bindingContext;
        private IEnumerable _itemsSource;
        private int _itemTemplateId;
        /// <summary>
        /// Holds the weak collection-changed subscription, so it can be disposed when the source is
        /// replaced.
        /// </summary>
        private IDisposable _subscription;

        protected Context Context => this._context;

        protected IMvxAndroidBindingContext BindingContext => this._bindingContext;

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get
            {
                return this._itemsSource;
            }
            set
            {
                this.SetItemsSource(value);
            }
        }

        public virtual int ItemTemplateId
        {
            get
            {
                return this._itemTemplateId;
            }
            set
            {
                // An unchanged id causes no refresh, and a new id refreshes the pages only when
                // there is a source to redraw.
                if (this._itemTemplateId == value)
                    return;

                this._itemTemplateId = value;

                if (this._itemsSource != null)
                    this.NotifyDataSetChanged();
            }
        }

        protected void SetItemsSource(IEnumerable value)
        {
            // Reassigning the same collection reference returns here, so it triggers neither a
            // resubscribe nor a refresh.
            if (ReferenceEquals(this._itemsSource, value))
                return;

            if (this._subscription != null)
            {
                // Disposing the old subscription stops the previous collection from pushing
                // changes into this adapter.
                this._subscription.Dispose();
                this._subscription = null;
            }

            this._itemsSource = value;

            if (this._itemsSource != null && !(this._itemsSource is IList))
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Binding to IEnumerable rather than IList - this can be inefficient, especially for large lists");

            var collectionChanged = this._itemsSource as INotifyCollectionChanged;

            // The subscription is weak, so the collection does not keep the adapter alive.
            if (collectionChanged != null)
                this._subscription = collectionChanged.WeakSubscribe(this.OnItemsSourceCollectionChanged);

            // By default we just need to call NotifyDataSetChanged to reset the pager
            // If you want more granular changes being triggered then you can override NotifyDataSetChanged(NotifyCollectionChangedEventArgs)
            this.NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender,
                                                     NotifyCollectionChangedEventArgs e)
        {
            // A zero handle means the Java side of the adapter is gone, and notifying it then
            // would fail.
            if (this.Handle == IntPtr.Zero)
                return;

            this.NotifyDataSetChanged((NotifyCollectionChangedEventArgs)e);
        }

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            this.RealNotifyDataSetChanged();
        }

        public override void NotifyDataSetChanged()
        {
            this.RealNotifyDataSetChanged();
        }

        /// <summary>
        /// Exceptions from the base refresh are logged as warnings and not rethrown, so a failing
        /// refresh does not stop the caller.
        /// </summary>
        protected virtual void RealNotifyDataSetChanged()
        {
            try
            {
                base.NotifyDataSetChanged();
            }
            catch (Exception exception)
            {
                Mvx.Warning("Exception masked during PagerAdapter RealNotifyDataSetChanged {0}", exception.ToLongString());
            }
        }

        public MvxPagerAdapter(Context context)
            : this(context, MvxAndroidBindingContextHelpers.Current())
        { }

        public MvxPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            this._context = context;
            this._bindingContext = bindingContext;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            // Each page's key object is the view itself, because InstantiateItem returns the view
            // it adds.
            return view == @object;
        }

        public override int Count
        {
            get
            {
                return this._itemsSource.Count();
            }
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            var position = GetPosition(((MvxViewPagerItem)@object).DataContext);
            // After a refresh, an item that is no longer in the source gets PositionNone, so the
            // pager destroys its page; an item that is still present moves to its new index.
            return position < 0 ? PositionNone : position;
        }

        public virtual int GetPosition(object item)
        {
            return this._itemsSource.GetPosition(item);
        }

        public object GetRawItem(int position)
        {
            return this._itemsSource.ElementAt(position);
        }

        protected virtual MvxViewPagerItem GetView(int position, object item)
        {
            // Each page gets a new item view bound to that item, inflated from the current
            // template through the shared binding context's inflater.
            return new MvxViewPagerItem(this._context, this._bindingContext.LayoutInflater, item, this.ItemTemplateId);
        }

        public virtual Java.Lang.Object GetItemId(object item)
        {
            // Using HashCode as the IDs must be unique per item
            return item.GetHashCode();
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var rawItem = this.GetRawItem(position);
            var view = GetView(position, rawItem);
            // This tag is how GetCurrentItemView finds the page for the selected item.
            view.Tag = GetItemId(rawItem);
            container.AddView(view);
            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var view = (MvxViewPagerItem)@object;
            container.RemoveView(view);
            // Disposing the page clears its bindings and drops its cached data context, so a
            // destroyed page stops reacting to its item.
            view.Dispose();
        }
    }

    /// <summary>
    /// Wraps an ViewPagerItemByPosition in a FrameLayout to make it a ViewGroup.
    /// </summary>
    public class MvxViewPagerItem : FrameLayout, IMvxBindingContextOwner
    {
        private readonly IMvxAndroidBindingContext _bindingContext;
        /// <summary>
        /// Holds the data context while the view is detached, so it can be restored when the view
        /// is attached again.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        public IMvxAndroidBindingContext AndroidBindingContext => this._bindingContext;

        public IMvxBindingContext BindingContext
        {
            get
            {
                return this._bindingContext;
            }
            set
            {
                // The binding context is fixed in the constructor, so replacing it throws.
                throw new NotImplementedException("BindingContext is readonly in the list item");
            }
        }

        public object DataContext
        {
            get
            {
                return this._bindingContext.DataContext;
            }
            set
            {
                // While the view is attached, the value goes straight to the bindings. While it is
                // detached, the value is only cached and the live context is cleared, so bindings
                // do not update a view that is off screen.
                if (this._isAttachedToWindow)
                {
                    this._bindingContext.DataContext = value;
                    return;
                }

                this._cachedDataContext = value;

                if (this._bindingContext.DataContext != null)
                    this._bindingContext.DataContext = null;
            }
        }

        public MvxViewPagerItem(Context context, IMvxLayoutInflater layoutInflater, object dataContext, int templateId)
            : base(context)
        {
            this._bindingContext = new MvxAndroidBindingContext(context, layoutInflater, dataContext);

            // A template id of zero or less skips inflation and leaves an empty frame.
            if (templateId > 0)
                this.AndroidBindingContext.BindingInflate(templateId, this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            this._isAttachedToWindow = true;

            // The cached context is restored only if no other context was set while the view was
            // detached.
            if (this._cachedDataContext != null && this.DataContext == null)
                this.DataContext = this._cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // This runs while _isAttachedToWindow is still true, so setting null clears the live
            // context directly after caching it. The flag is reset only after the base call.
            this._cachedDataContext = DataContext;
            this.DataContext = null;

            base.OnDetachedFromWindow();

            this._isAttachedToWindow = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearAllBindings();
                this._cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hook with no default behaviour, called by MvxViewPager.OnPageSelected for the page that
        /// has just been selected.
        /// </summary>
        public virtual void OnSelected()
        {
        }
    }

    /// <summary>
    /// Sets the selected item for the MvxViewPager
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <MvxViewPager
	///  FenleDor.Droid:MvxBind="SelectedItem ViewModel.Subject"
	///  FenleDor.Droid:MvxItemTemplate="@layout/subject_item"
    /// />
    /// ]]>
    /// </example>
    public class MvxViewPagerSelecteditemBinding : MvxAndroidTargetBinding
    {
        public const string Name = "SelectedItem";
        /// <summary>
        /// Set when a page is selected and cleared once scrolling goes idle, so the value is
        /// reported once per settled selection and not while the user is dragging.
        /// </summary>
        private bool _pageSelected = false;

        public new MvxViewPager Target => (MvxViewPager)base.Target;

        public MvxViewPagerSelecteditemBinding(MvxViewPager target)
            : base(target)
        {
        }

        public override void SubscribeToEvents()
        {
            this.Target.PageSelected += this.TargetOnPageSelected;
            this.Target.PageScrollStateChanged += this.TargetOnPageScrollStateChanged;
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((MvxViewPager)target).SelectedItem = value;
        }

        /// <summary>
        /// The target is typed as object, because the pager can hold items of any type.
        /// </summary>
        public override Type TargetType => typeof(Object);

        /// <summary>
        /// Two-way by default, so swiping pages writes the selected item back to the view model.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                this.Target.PageSelected -= this.TargetOnPageSelected;
                this.Target.PageScrollStateChanged -= this.TargetOnPageScrollStateChanged;
            }

            base.Dispose(isDisposing);
        }

        private void TargetOnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            _pageSelected = true;
        }

        private void TargetOnPageScrollStateChanged(object sender, ViewPager.PageScrollStateChangedEventArgs e)
        {
            if (this.Target == null) return;

            // Scroll-state events that do not follow a page selection are ignored, so merely
            // touching the pager sends nothing.
            if (e.State == ViewPager.ScrollStateIdle && _pageSelected)
            {
                _pageSelected = false;

                // The value is read after the pager has settled, so it reflects the final current
                // page.
                this.FireValueChanged(this.Target.SelectedItem);
            }
        }
    }
}
