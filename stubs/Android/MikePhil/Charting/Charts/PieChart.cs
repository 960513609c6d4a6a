// Stands in for MikePhil.Charting.Charts.PieChart (the MPAndroidChart binding): a pie chart's data and styling;
// nothing is drawn.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;

namespace MikePhil.Charting.Charts
{
    /// <summary>
    /// Derives from ViewGroup here; the library's PieChart extends PieRadarChartBase.
    /// </summary>
    public class PieChart : ViewGroup
    {
        public PieChart(Context context) : base(context)
        {
        }

        public PieChart(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected PieChart(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PieData Data { get; set; }

        public Legend Legend { get; } = new Legend();

        public Description Description { get; set; } = new Description();

        public string CenterText { get; set; }

        public float HoleRadius { get; set; } = 50f;

        public float TransparentCircleRadius { get; set; } = 55f;

        public Color HoleColor { get; private set; } = Color.White;

        /// <summary>
        /// Starts at 0 here; the library draws centre text black until this is set.
        /// </summary>
        public int CenterTextColor { get; private set; }

        public string NoDataText { get; private set; } = "No chart data available.";

        public bool TouchEnabled { get; private set; } = true;

        public void SetHoleColor(Color color) => HoleColor = color;

        public void SetCenterTextColor(int color) => CenterTextColor = color;

        public void SetNoDataText(string text) => NoDataText = text;

        public void SetTouchEnabled(bool enabled) => TouchEnabled = enabled;
    }
}
