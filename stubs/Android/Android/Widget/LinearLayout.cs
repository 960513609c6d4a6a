// Stands in for Android.Widget.LinearLayout (Mono.Android).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = attrs?.GetAttributeValue(null, "orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }

        /// <summary>
        /// defStyleAttr is ignored here, unlike Android, which applies that default style.
        /// </summary>
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        /// <summary>
        /// layout_weight and layout_gravity are not read here, unlike Android, so Weight stays 0
        /// and Gravity 0.
        /// </summary>
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams((MarginLayoutParams)base.GenerateLayoutParams(attrs));

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; }
        }
    }
}
