// Stands in for Android.Views.IMenuItem (Mono.Android).
using Android.Graphics.Drawables;
using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        int GroupId { get; }

        int Order { get; }

        ICharSequence TitleFormatted { get; }

        Drawable Icon { get; }

        bool IsVisible { get; }

        bool IsEnabled { get; }

        View ActionView { get; }

        IMenuItem SetTitle(string title);

        IMenuItem SetTitle(int title);

        IMenuItem SetVisible(bool visible);

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetIcon(Drawable icon);

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetActionView(View view);
    }
}
