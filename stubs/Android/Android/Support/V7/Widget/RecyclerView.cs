// Stands in for Android.Support.V7.Widget.RecyclerView (Xamarin.Android.Support.v7.RecyclerView), the support-library
// name of AndroidX's RecyclerView: it derives from it, so both names (and their nested ViewHolder, Adapter,
// ItemDecoration) are one type.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
