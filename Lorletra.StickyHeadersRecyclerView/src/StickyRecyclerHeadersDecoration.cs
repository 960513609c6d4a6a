/*
 * Reserves room above the first item of each header group and draws the headers over the list. For
 * each item, HeaderPositionCalculator decides whether a new header starts there. HeaderViewCache
 * supplies the measured header view, which the calculator also uses, and HeaderRenderer draws it
 * at the bounds the calculator gives. The first visible child also gets its group's header drawn,
 * which keeps that header at the top while scrolling.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Lorletra.StickyHeadersRecyclerView.Caching;
using Lorletra.StickyHeadersRecyclerView.Calculation;
using Lorletra.StickyHeadersRecyclerView.Rendering;
using Lorletra.StickyHeadersRecyclerView.Util;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using SupportRecyclerView = Android.Support.V7.Widget.RecyclerView;

namespace Lorletra.StickyHeadersRecyclerView
{
	/// <summary>
	/// The item decoration that draws each group's header above its first item and keeps the current group's header
	/// stuck to the top: HeaderPositionCalculator says where a new header starts and where it goes, HeaderRenderer
	/// draws it, HeaderViewCache keeps the header views.
	/// </summary>
	[Register("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersDecoration", DoNotGenerateAcw = true)]
	public class StickyRecyclerHeadersDecoration : RecyclerView.ItemDecoration
	{
		/// <summary>
		/// RecyclerView's value for a child that has no adapter position, for example while it is
		/// being removed.
		/// </summary>
		const int NoPosition = -1;

		readonly IStickyRecyclerHeadersAdapter adapter;
		readonly HeaderViewCache headerProvider;
		readonly HeaderPositionCalculator headerPositionCalculator;
		readonly HeaderRenderer renderer;

		public StickyRecyclerHeadersDecoration(IStickyRecyclerHeadersAdapter adapter)
			: this(adapter, new LinearLayoutOrientationProvider(), new DimensionCalculator())
		{
		}

		StickyRecyclerHeadersDecoration(IStickyRecyclerHeadersAdapter adapter, IOrientationProvider orientationProvider, DimensionCalculator dimensionCalculator)
		{
			this.adapter = adapter;
			// The same orientation provider and header cache are shared by all three helpers, so
			// measuring and drawing use one set of header views.
			headerProvider = new HeaderViewCache(adapter, orientationProvider);
			renderer = new HeaderRenderer(orientationProvider);
			headerPositionCalculator = new HeaderPositionCalculator(adapter, headerProvider, orientationProvider, dimensionCalculator);
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			base.GetItemOffsets(outRect, view, parent, state);
			int itemPosition = parent.GetChildAdapterPosition(view);
			if (itemPosition != NoPosition && headerPositionCalculator.HasNewHeader(itemPosition))
				outRect.Top = headerProvider.GetHeader(parent, itemPosition).Height;
		}

		public override void OnDrawOver(Canvas canvas, RecyclerView parent, RecyclerView.State state)
		{
			base.OnDrawOver(canvas, parent, state);
			for (int i = 0; i < parent.ChildCount; i++) {
				View itemView = parent.GetChildAt(i);
				int position = parent.GetChildAdapterPosition(itemView);
				// Only the first visible child can carry the sticky header, and only when its
				// header id is not negative.
				bool hasStickyHeader = i == 0 && position != NoPosition && adapter.GetHeaderId(position) >= 0;
				if (position == NoPosition || !(hasStickyHeader || headerPositionCalculator.HasNewHeader(position)))
					continue;
				View header = headerProvider.GetHeader(parent, position);
				Rect headerOffset = headerPositionCalculator.GetHeaderBounds(parent as SupportRecyclerView, header, itemView, hasStickyHeader);
				renderer.DrawHeader(parent as SupportRecyclerView, canvas, header, headerOffset);
			}
		}

		/// <summary>
		/// Empties the cache, so the next GetHeader creates, binds and measures each header again,
		/// for example after header content changes.
		/// </summary>
		public void InvalidateHeaders() => headerProvider.Invalidate();
	}
}
