// Stands in for Android.Widget.ListView (Mono.Android): keeps its adapter, and a row view (the adapter's GetView) as its
// child for every item, made again whenever the adapter's data changes (nothing is drawn or scrolled, so every row is
// there to read and tap); android:choiceMode comes from the layout, and a row's tap (PerformItemClick) checks it.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var choiceMode = attrs?.GetAttributeValue(Content.Res.ResourceLoader.Android.NamespaceName, "choiceMode");
            ChoiceMode = choiceMode == "singleChoice" ? ChoiceMode.Single : choiceMode == "multipleChoice" ? ChoiceMode.Multiple : ChoiceMode.None;
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        IListAdapter _adapter;

        public virtual IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old)
                    old.DataSetChanged -= OnDataSetChanged;
                _adapter = value;
                if (value is BaseAdapter adapter)
                    adapter.DataSetChanged += OnDataSetChanged;
                OnDataSetChanged(this, EventArgs.Empty);
            }
        }

        void OnDataSetChanged(object sender, EventArgs e)
        {
            RemoveAllViews();
            for (var position = 0; position < (_adapter?.Count ?? 0); position++)
                AddView(_adapter.GetView(position, null, this));
        }

        protected override Java.Lang.Object RawAdapter
        {
            get => Adapter as Java.Lang.Object;
            set => Adapter = value as IListAdapter;
        }

        public ChoiceMode ChoiceMode { get; set; }

        public SparseBooleanArray CheckedItemPositions { get; } = new SparseBooleanArray();

        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.Single)
                CheckedItemPositions.Clear();
            CheckedItemPositions.Put(position, value);
        }

        public bool IsItemChecked(int position) => CheckedItemPositions.Get(position);

        public override bool PerformItemClick(Android.Views.View view, int position, long id)
        {
            if (ChoiceMode != ChoiceMode.None)
                SetItemChecked(position, ChoiceMode == ChoiceMode.Single || !IsItemChecked(position));
            return base.PerformItemClick(view, position, id);
        }
    }
}
