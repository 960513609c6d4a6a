using System;
using System.Windows.Input;
using Android.Views;

namespace FenleDor.Droid
{
    /// <summary>
    /// Small conversions and view helpers used across the app.
    /// </summary>
    public static class DroidExtensions
    {
        /// <summary>
        /// Unix epoch in UTC. For example 1970-01-02 00:00 UTC gives 86,400,000.
        /// </summary>
        private static readonly DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Milliseconds since the Unix epoch, as AlarmManager expects.
        /// </summary>
        public static long GetTimeInMillis(this DateTime d)
        {
            return (long)(d.ToUniversalTime() - Jan1st1970).TotalMilliseconds;
        }

        /// <summary>
        /// Shows the view, or hides it with the given state (gone by default).
        /// </summary>
        public static void SetVisible(this View view, bool visible, ViewStates hiddenState = ViewStates.Gone)
        {
            view.Visibility = visible ? ViewStates.Visible : hiddenState;
        }

        /// <summary>
        /// Runs a command that takes no parameter.
        /// </summary>
        public static void Execute(this ICommand command)
        {
            command.Execute(null);
        }

        public static bool CanExecute(this ICommand command)
        {
            return command.CanExecute(null);
        }

        /// <summary>
        /// The distance from the top of the ancestor to the top of the view.
        /// </summary>
        public static int GetTopTo(this View view, View ancestor)
        {
            var top = 0;

            for (var current = view; current != null && current != ancestor; current = current.Parent as View)
            {
                top += current.Top;
            }

            return top;
        }
    }
}
