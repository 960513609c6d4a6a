// Stands in for Android.Widget.ArrayAdapter<T> (Mono.Android): an adapter over a list, each item shown as a text
// view built from the given layout.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly List<T> _objects;
        readonly int _resource;

        public ArrayAdapter(Context context, int resource) : this(context, resource, new List<T>())
        {
        }

        public ArrayAdapter(Context context, int resource, IList<T> objects)
        {
            Context = context;
            _resource = resource;
            _objects = new List<T>(objects);
        }

        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, (IList<T>)objects)
        {
        }

        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public override int Count => _objects.Count;

        public override T this[int position] => _objects[position];

        public T GetItemAt(int position) => _objects[position];

        public override Java.Lang.Object GetItem(int position) => _objects[position] as Java.Lang.Object ?? _objects[position]?.ToString();

        public override long GetItemId(int position) => position;

        public void Add(T item)
        {
            _objects.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            _objects.Clear();
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(_resource, parent, false);
            var text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
            if (text != null)
                text.Text = _objects[position]?.ToString();
            return view;
        }
    }
}
