// Stands in for Android.Widget.ExpandableListView (Mono.Android): groups that expand to show their children; flat
// positions count the visible rows (groups, and the children of expanded groups) in order. Those rows are its child
// views, made from the adapter again whenever a group expands or collapses or the data changes, and a row's tap
// (PerformItemClick) is its group's or child's click.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ExpandableListView : ListView
    {
        readonly HashSet<int> _expanded = new HashSet<int>();
        IExpandableListAdapter _adapter;
        IOnGroupClickListener _groupClickListener;
        IOnChildClickListener _childClickListener;

        public ExpandableListView(Context context) : base(context)
        {
        }

        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IExpandableListAdapter ExpandableListAdapter => _adapter;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            // Only a BaseExpandableListAdapter is watched for changes here; Android registers a
            // data-set observer with any adapter.
            if (_adapter is BaseExpandableListAdapter old)
                old.DataSetChanged -= OnDataSetChanged;
            _adapter = adapter;
            _expanded.Clear();
            if (adapter is BaseExpandableListAdapter added)
                added.DataSetChanged += OnDataSetChanged;
            OnDataSetChanged(this, EventArgs.Empty);
        }

        void OnDataSetChanged(object sender, EventArgs e)
        {
            RemoveAllViews();
            for (var group = 0; group < (_adapter?.GroupCount ?? 0); group++)
            {
                AddView(_adapter.GetGroupView(group, IsGroupExpanded(group), null, this));
                var children = IsGroupExpanded(group) ? _adapter.GetChildrenCount(group) : 0;
                for (var child = 0; child < children; child++)
                    AddView(_adapter.GetChildView(group, child, child == children - 1, null, this));
            }
        }

        public void SetOnGroupClickListener(IOnGroupClickListener onGroupClickListener) => _groupClickListener = onGroupClickListener;

        public void SetOnChildClickListener(IOnChildClickListener onChildClickListener) => _childClickListener = onChildClickListener;

        public bool IsGroupExpanded(int groupPosition) => _expanded.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition) => Changed(_expanded.Add(groupPosition));

        /// <summary>
        /// animate is ignored here, unlike Android, where true also scrolls the expanded group into
        /// view.
        /// </summary>
        public bool ExpandGroup(int groupPosition, bool animate) => ExpandGroup(groupPosition);

        public bool CollapseGroup(int groupPosition) => Changed(_expanded.Remove(groupPosition));

        bool Changed(bool changed)
        {
            if (changed)
                OnDataSetChanged(this, EventArgs.Empty);
            return changed;
        }

        const long PackedChild = 1L << 63;

        public static long GetPackedPositionForGroup(int groupPosition) => (long)groupPosition << 32 | 0xffffffffL;

        public static long GetPackedPositionForChild(int groupPosition, int childPosition) => PackedChild | ((long)groupPosition & 0x7fffffff) << 32 | (uint)childPosition;

        public int GetFlatListPosition(long packedPosition)
        {
            var group = (int)((packedPosition >> 32) & 0x7fffffff);
            var child = (packedPosition & PackedChild) != 0 ? (int)(packedPosition & 0xffffffff) : -1;
            if (_adapter == null || group < 0 || group >= _adapter.GroupCount)
                return -1;
            var flat = 0;
            for (var g = 0; g < group; g++)
                flat += 1 + (IsGroupExpanded(g) ? _adapter.GetChildrenCount(g) : 0);
            if (child < 0)
                return flat;
            return IsGroupExpanded(group) && child < _adapter.GetChildrenCount(group) ? flat + 1 + child : -1;
        }

        /// <summary>A tap on a group: its listener first, then (unless handled) the group expands or collapses.</summary>
        public bool PerformGroupClick(View view, int groupPosition)
        {
            if (_groupClickListener?.OnGroupClick(this, view, groupPosition, _adapter.GetGroupId(groupPosition)) == true)
                return true;
            if (!CollapseGroup(groupPosition))
                ExpandGroup(groupPosition);
            return true;
        }

        public override bool PerformItemClick(View view, int position, long id)
        {
            for (var group = 0; group < (_adapter?.GroupCount ?? 0); group++, position--)
            {
                if (position == 0)
                    return PerformGroupClick(view, group);
                var children = IsGroupExpanded(group) ? _adapter.GetChildrenCount(group) : 0;
                if (position <= children)
                    return PerformChildClick(view, group, position - 1);
                position -= children;
            }
            return base.PerformItemClick(view, position, id);
        }

        public bool PerformChildClick(View view, int groupPosition, int childPosition) =>
            _childClickListener?.OnChildClick(this, view, groupPosition, childPosition, _adapter.GetChildId(groupPosition, childPosition)) == true;

        public interface IOnGroupClickListener : IJavaObject
        {
            bool OnGroupClick(ExpandableListView parent, View clickedView, int groupPosition, long id);
        }

        public interface IOnChildClickListener : IJavaObject
        {
            bool OnChildClick(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id);
        }
    }
}
