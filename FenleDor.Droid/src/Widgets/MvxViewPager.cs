using MvvmCross.Platforms.Android.Binding.Views;
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ViewPager.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A pager bound like a list: ItemsSource gives the pages of its <see cref="MvxDynamicPagerAdapter"/>
    /// and SelectedItem follows the current page both ways. Values bound before the screen sets the
    /// adapter are kept and handed to it.
    /// </summary>
    [Register("fenledor.droid.widgets.MvxViewPager")]
    public class MvxViewPager : ViewPager
    {
        private MvxDynamicPagerAdapter _adapter;
        private IEnumerable _itemsSource;
        private object _selectedItem;
        private int _itemTemplateId;

        protected MvxViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxViewPager(Context context) : this(context, null)
        {
        }

        public MvxViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            PageSelected += (s, e) => OnPageSelected();
        }

        /// <summary>
        /// Raised when the user moves to another page.
        /// </summary>
        public event EventHandler SelectedItemChanged;

        public new MvxDynamicPagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                ApplyToAdapter();
                base.Adapter = value;

                if (_selectedItem != null)
                {
                    SetSelectedItem(_selectedItem);
                }
            }
        }

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                _itemTemplateId = value;
                ApplyToAdapter();
            }
        }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                ApplyToAdapter();
            }
        }

        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value)) return;

                _selectedItem = value;

                if (_adapter != null && value != null)
                {
                    SetSelectedItem(value);
                }
            }
        }

        /// <summary>
        /// Moves to the page of the item.
        /// </summary>
        protected virtual void SetSelectedItem(object item)
        {
            SetCurrentItem(Adapter.GetPosition(item), false);
        }

        /// <summary>
        /// The page view showing the current item, or null when it is not built.
        /// </summary>
        public MvxViewPagerItem GetCurrentItemView()
        {
            if (_adapter == null || CurrentItem >= _adapter.Count) return null;

            var current = _adapter.GetItem(CurrentItem);

            for (var i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is MvxViewPagerItem view && Equals(view.DataContext, current))
                {
                    return view;
                }
            }

            return null;
        }

        private void ApplyToAdapter()
        {
            if (_adapter == null) return;

            _adapter.ItemTemplateId = _itemTemplateId;
            _adapter.ItemsSource = _itemsSource;
        }

        private void OnPageSelected()
        {
            _selectedItem = _adapter.GetItem(CurrentItem);

            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            GetCurrentItemView()?.OnSelected();
        }
    }
}
