/*
 * Declares the handler signature for action bar drawer change events, taking a sender and
 * ActionBarDrawerEventArgs.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace FenleDor.Droid.Common
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
