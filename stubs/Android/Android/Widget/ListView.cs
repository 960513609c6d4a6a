// Stands in for Android.Widget.ListView (Mono.Android): keeps its adapter and which items are checked.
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
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual IListAdapter Adapter { get; set; }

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
