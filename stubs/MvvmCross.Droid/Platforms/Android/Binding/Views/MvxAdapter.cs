// Stand-in for MvvmCross's MvxAdapter, written for this project.
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// A list adapter over a bindable ItemsSource: each row is an IMvxListItemView made from
    /// ItemTemplateId, reused for another item when the recycled view was made from the same
    /// template; without a template a row is a plain text view showing the item's ToString(). A
    /// collection that raises CollectionChanged refreshes the list.
    /// </summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;
        private IDisposable _itemsSourceSubscription;
        private int _itemTemplateId;

        /// <summary>
        /// Takes the current binding context of MvxBindingContextStackRegistration (set while a
        /// layout is binding-inflated).
        /// </summary>
        public MvxAdapter(Context context)
            : this(context, MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current)
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public IMvxAndroidBindingContext BindingContext { get; }

        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSourceSubscription?.Dispose();
                _itemsSourceSubscription = (value as INotifyCollectionChanged)?.WeakSubscribe(ItemsSourceOnCollectionChanged);
                _itemsSource = value;
                NotifyDataSetChanged();
            }
        }

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                if (_itemTemplateId == value) return;

                _itemTemplateId = value;
                NotifyDataSetChanged();
            }
        }

        public override int Count => _itemsSource.Count();

        public virtual object GetRawItem(int position) => _itemsSource.ElementAt(position);

        public virtual int GetPosition(object value) => _itemsSource.GetPosition(value);

        /// <summary>
        /// The item itself when it is a Java object, otherwise null; use GetRawItem.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => GetRawItem(position) as Java.Lang.Object;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetBindableView(convertView, GetRawItem(position), parent, ItemTemplateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            if (convertView?.Tag is IMvxListItemView reusable && reusable.TemplateId == templateId)
            {
                reusable.DataContext = dataContext;
                return reusable.Content;
            }

            var view = CreateBindableView(dataContext, parent, templateId);
            view.Content.Tag = view as Java.Lang.Object;
            return view.Content;
        }

        protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            if (templateId == 0)
            {
                return new TextRow(new TextView(Context)) { DataContext = dataContext };
            }

            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        public override void NotifyDataSetChanged()
        {
            NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged();
        }

        private void ItemsSourceOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _itemsSourceSubscription?.Dispose();
                _itemsSourceSubscription = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A row made without a template: a plain text view showing the item's ToString().
        /// </summary>
        private sealed class TextRow : Java.Lang.Object, IMvxListItemView
        {
            private object _dataContext;

            public TextRow(TextView content)
            {
                Content = content;
            }

            public IMvxBindingContext BindingContext
            {
                get => null;
                set => throw new NotSupportedException("A row without a template has no binding context");
            }

            public View Content { get; set; }

            public object DataContext
            {
                get => _dataContext;
                set
                {
                    _dataContext = value;
                    ((TextView)Content).Text = value?.ToString();
                }
            }

            public int TemplateId => 0;
        }
    }
}
