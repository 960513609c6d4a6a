using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// The dialog in front, as the app's dialog service shows it: its texts, and a tap on one of
    /// its buttons.
    /// </summary>
    public static class ShownDialog
    {
        public static string Text => Dialog.Shown.Count == 0 ? null : string.Join("\n", TextViews(Dialog.Shown.Last().Window.DecorView).Select(x => x.Text));

        /// <summary>The buttons of the dialog in front (none while it shows progress).</summary>
        public static string[] Buttons => Dialog.Shown.Count == 0 ? new string[0] : TextViews(Dialog.Shown.Last().Window.DecorView).OfType<Button>().Select(x => x.Text).ToArray();

        public static void Press(string button) => TextViews(Dialog.Shown.Last().Window.DecorView).OfType<Button>().Single(x => x.Text == button).PerformClick();

        private static IEnumerable<TextView> TextViews(View view)
        {
            if (view is TextView text) return new[] { text };

            return view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => TextViews(group.GetChildAt(i))) : Enumerable.Empty<TextView>();
        }
    }
}
