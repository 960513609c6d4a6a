/*
 * Declares the .NET binding for a Java interface that returns a header View for a RecyclerView and
 * an int, and can be invalidated. The Register attribute ties it to the named Java type and its
 * invoker class.
 */
using Android.Runtime;
using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace Lorletra.StickyHeadersRecyclerView.Caching
{
    [Register("com/lorletra/stickyheadersrecyclerview/caching/HeaderProvider", "", "Lorletra.StickyHeadersRecyclerView.Caching.IHeaderProviderInvoker")]
    public interface IHeaderProvider : IJavaObject, IDisposable
    {
        /// <summary>
        /// Each Register pairs a Java method name and JNI signature with a handler getter on the
        /// invoker type.
        /// </summary>
        [Register("getHeader", "(Landroid/support/v7/widget/RecyclerView;I)Landroid/view/View;", "GetGetHeader_Landroid_support_v7_widget_RecyclerView_IHandler:Lorletra.StickyHeadersRecyclerView.Caching.IHeaderProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
        View GetHeader(RecyclerView p0, int p1);

        [Register("invalidate", "()V", "GetInvalidateHandler:Lorletra.StickyHeadersRecyclerView.Caching.IHeaderProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
        void Invalidate();
    }
}
