// Stands in for Android.Widget.ArrayAdapter<T> (Mono.Android): an ArrayAdapter with typed items.
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, (System.Collections.IList)objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, (System.Collections.IList)objects)
        {
        }

        protected ArrayAdapter(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new T GetItem(int position) => (T)Objects[position];
    }
}
