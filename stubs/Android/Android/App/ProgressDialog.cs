// Stands in for Android.App.ProgressDialog (Mono.Android): the code names it as a dialog type only.
using Android.Content;

namespace Android.App
{
    public class ProgressDialog : Dialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }
    }
}
