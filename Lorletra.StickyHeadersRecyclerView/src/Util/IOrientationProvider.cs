/*
 * Binds a Java interface whose single method maps a RecyclerView to an int. Calls coming from Java
 * are dispatched through the invoker type named in the Register attribute.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using System;

namespace Lorletra.StickyHeadersRecyclerView.Util
{
    [Register("com/lorletra/stickyheadersrecyclerview/util/OrientationProvider", "", "Lorletra.StickyHeadersRecyclerView.Util.IOrientationProviderInvoker")]
    public interface IOrientationProvider : IJavaObject, IDisposable
    {
        [Register("getOrientation", "(Landroid/support/v7/widget/RecyclerView;)I", "GetGetOrientation_Landroid_support_v7_widget_RecyclerView_Handler:Lorletra.StickyHeadersRecyclerView.Util.IOrientationProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
        int GetOrientation(RecyclerView p0);
    }
}
