/*
 * Binds a Java adapter contract to .NET: an item count, a long header id for each int, and a pair
 * of calls that create and then bind header view holders. Each member's Register names the Java
 * method, its JNI signature and the invoker handler that dispatches calls coming from Java.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using System;

namespace Lorletra.StickyHeadersRecyclerView
{
    [Register("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter", "", "Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapterInvoker")]
    public interface IStickyRecyclerHeadersAdapter : IJavaObject, IDisposable
    {
        /// <summary>
        /// This is a read-only property on the .NET side, but it maps to the Java getter
        /// getItemCount with signature "()I".
        /// </summary>
        int ItemCount
        {
            [Register("getItemCount", "()I", "GetGetItemCountHandler:Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
            get;
        }

        /// <summary>
        /// The "(I)J" signature means the int argument maps to a Java long return value.
        /// </summary>
        [Register("getHeaderId", "(I)J", "GetGetHeaderId_IHandler:Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
        long GetHeaderId(int p0);

        [Register("onBindHeaderViewHolder", "(Landroid/support/v7/widget/RecyclerView$ViewHolder;I)V", "GetOnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_IHandler:Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
        void OnBindHeaderViewHolder(RecyclerView.ViewHolder p0, int p1);

        /// <summary>
        /// This receives only the parent ViewGroup and no int, unlike OnBindHeaderViewHolder, which
        /// gets both the holder and an int.
        /// </summary>
        [Register("onCreateHeaderViewHolder", "(Landroid/view/ViewGroup;)Landroid/support/v7/widget/RecyclerView$ViewHolder;", "GetOnCreateHeaderViewHolder_Landroid_view_ViewGroup_Handler:Lorletra.StickyHeadersRecyclerView.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
        RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup p0);
    }
}
