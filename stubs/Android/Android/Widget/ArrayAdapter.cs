// Stands in for Android.Widget.ArrayAdapter (Mono.Android): an adapter over a list, each item shown in a view built
// from the given layout, its text (or the text view named by textViewResourceId) set to the item's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter : BaseAdapter
    {
        readonly int _resource;
        readonly int _textViewResourceId;

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
        {
            Context = context;
            _resource = resource;
            _textViewResourceId = textViewResourceId;
            Objects = objects.Cast<object>().ToList();
        }

        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        internal List<object> Objects { get; }

        public override int Count => Objects.Count;

        public override Java.Lang.Object GetItem(int position) => Objects[position] as Java.Lang.Object ?? Objects[position]?.ToString();

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(_resource, parent, false);
            var text = _textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(_textViewResourceId);
            if (text != null)
                text.Text = Objects[position]?.ToString();
            return view;
        }
    }
}
