// Stands in for Android.Widget.ExpandableListView (Mono.Android): groups that expand to show their children; flat
// positions count the visible rows (groups, and the children of expanded groups) in order.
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
            _adapter = adapter;
            _expanded.Clear();
        }

        public void SetOnGroupClickListener(IOnGroupClickListener onGroupClickListener) => _groupClickListener = onGroupClickListener;

        public void SetOnChildClickListener(IOnChildClickListener onChildClickListener) => _childClickListener = onChildClickListener;

        public bool IsGroupExpanded(int groupPosition) => _expanded.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition) => _expanded.Add(groupPosition);

        public bool ExpandGroup(int groupPosition, bool animate) => ExpandGroup(groupPosition);

        public bool CollapseGroup(int groupPosition) => _expanded.Remove(groupPosition);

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
