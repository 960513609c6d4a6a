// Stands in for Android.Views.IMenu (Mono.Android).
using Android.Runtime;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        int Size();

        IMenuItem GetItem(int index);

        IMenuItem FindItem(int id);

        IMenuItem Add(int groupId, int itemId, int order, string title);

        IMenuItem Add(int groupId, int itemId, int order, int titleRes);

        IMenuItem Add(string title);

        void RemoveItem(int id);

        void Clear();

        bool PerformIdentifierAction(int id, [GeneratedEnum] MenuPerformFlags flags);
    }
}
