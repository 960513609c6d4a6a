// Stands in for Android.Widget.Spinner (Mono.Android), added for MvvmCross.Droid's MvxSpinner: keeps its adapter and
// the selected position (-1 for none); SetSelection is how a choice is made.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual IListAdapter Adapter { get; set; }

        protected override Java.Lang.Object RawAdapter
        {
            get => Adapter as Java.Lang.Object;
            set => Adapter = value as IListAdapter;
        }

        public int SelectedItemPosition { get; private set; } = -1;

        public virtual void SetSelection(int position) => SelectedItemPosition = position;
    }
}
