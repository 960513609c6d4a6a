using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Lorletra.StickyHeadersRecyclerView.Util;

namespace Lorletra.StickyHeadersRecyclerView.Caching
{
	/// <summary>
	/// Keeps one header view per header id: made by the adapter the first time the id is asked for, measured to the
	/// list's width, and kept until Invalidate.
	/// </summary>
	[Register("com/lorletra/stickyheadersrecyclerview/caching/HeaderViewCache", DoNotGenerateAcw = true)]
	public class HeaderViewCache : Java.Lang.Object, IHeaderProvider
	{
		readonly IStickyRecyclerHeadersAdapter adapter;
		readonly Dictionary<long, View> headerViews = new Dictionary<long, View>();

		public HeaderViewCache(IStickyRecyclerHeadersAdapter adapter, IOrientationProvider orientationProvider)
		{
			this.adapter = adapter;
		}

		public View GetHeader(RecyclerView p0, int p1) => GetHeader((ViewGroup)p0, p1);

		internal View GetHeader(ViewGroup parent, int position)
		{
			long headerId = adapter.GetHeaderId(position);
			if (!headerViews.TryGetValue(headerId, out var header)) {
				var viewHolder = adapter.OnCreateHeaderViewHolder(parent);
				adapter.OnBindHeaderViewHolder(viewHolder, position);
				header = viewHolder.ItemView;
				header.Measure(View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
				header.Layout(0, 0, header.MeasuredWidth, header.MeasuredHeight);
				headerViews[headerId] = header;
			}
			return header;
		}

		public void Invalidate() => headerViews.Clear();
	}
}
