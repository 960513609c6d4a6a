using System;
using System.Collections.Generic;
using System.Linq;
using FenleDor.UI.ViewModels;

namespace FenleDor.UI
{
    /// <summary>
    /// The screens the user has gone through, newest last, each with a name (for example
    /// "Edit Task") that the screen may set once it has loaded.
    /// </summary>
    public class NavigationBackStack
    {
        private readonly List<Entry> _entries = new List<Entry>();

        /// <summary>
        /// Adds an entry for the screen as its ScreenAttribute says: none when DoNotTrack, in
        /// place of the top entry for ReplaceOnPush, or for ReplaceOnSamePush when the top entry
        /// has the same key.
        /// </summary>
        public void Push(Type viewModelType)
        {
            var screen = ScreenAttribute.Get(viewModelType) ?? new ScreenAttribute();

            if (screen.DoNotTrack) return;

            var entry = new Entry(viewModelType, screen.BackStackEntryKey ?? viewModelType.Name, screen.Name ?? ViewModelHelpers.GetFriendlyName(viewModelType));
            var top = _entries.LastOrDefault();

            if (top != null && (screen.BackStackPushMode == NavigationBackStackPushMode.ReplaceOnPush
                || (screen.BackStackPushMode == NavigationBackStackPushMode.ReplaceOnSamePush && top.Key == entry.Key)))
            {
                _entries.Remove(top);
            }

            _entries.Add(entry);
        }

        /// <summary>
        /// The newest entry of the screen, or null.
        /// </summary>
        public Entry Peek(Type viewModelType)
        {
            return _entries.LastOrDefault(x => x.ViewModelType == viewModelType);
        }

        /// <summary>
        /// Takes off the newest entry of the screen, when there is one.
        /// </summary>
        public void Pop(Type viewModelType)
        {
            var entry = Peek(viewModelType);

            if (entry != null) _entries.Remove(entry);
        }

        public void Clear()
        {
            _entries.Clear();
        }

        public class Entry
        {
            public Entry(Type viewModelType, string key, string name)
            {
                ViewModelType = viewModelType;
                Key = key;
                Name = name;
            }

            public Type ViewModelType { get; }

            public string Key { get; }

            public string Name { get; private set; }

            public void SetName(string name)
            {
                Name = name;
            }
        }
    }
}
