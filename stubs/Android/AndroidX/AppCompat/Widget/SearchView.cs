// Stands in for AndroidX.AppCompat.Widget.SearchView (Xamarin.AndroidX.AppCompat): a query text box; setting the
// query raises QueryTextChange, submitting it QueryTextSubmit.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class SearchView : LinearLayoutCompat
    {
        string _query = "";

        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SearchView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public string Query => _query;

        public string QueryHint { get; set; }

        public void SetQuery(string query, bool submit)
        {
            _query = query ?? "";
            // QueryTextChange is raised here even when the text has not changed, unlike the real
            // view, which skips it then.
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, _query));
            // A blank query is submitted here too; the real view submits only text with a
            // non-space character.
            if (submit)
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, _query));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }

            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }

            public string Query { get; }
        }

        public class SearchAutoComplete : EditText
        {
            public SearchAutoComplete(Context context) : base(context)
            {
            }

            public SearchAutoComplete(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }
        }
    }
}
