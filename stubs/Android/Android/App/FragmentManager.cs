// Stands in for Android.App.FragmentManager (Mono.Android): the framework fragments of an activity.
using System.Collections.Generic;
using System.Linq;

namespace Android.App
{
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity _activity;
        readonly List<Fragment> _fragments = new List<Fragment>();

        internal FragmentManager(Activity activity)
        {
            _activity = activity;
        }

        public Fragment FindFragmentByTag(string tag) => _fragments.LastOrDefault(f => f.Tag == tag);

        /// <summary>
        /// Fragments join the list at once here; Android adds a dialog fragment through a
        /// transaction that commits later.
        /// </summary>
        internal void Add(Fragment fragment, string tag)
        {
            fragment.Activity = _activity;
            fragment.Tag = tag;
            _fragments.Add(fragment);
        }

        internal void Remove(Fragment fragment) => _fragments.Remove(fragment);
    }
}
