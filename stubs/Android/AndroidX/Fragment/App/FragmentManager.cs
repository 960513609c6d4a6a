// Stands in for AndroidX.Fragment.App.FragmentManager (Xamarin.AndroidX.Fragment): the fragments of an activity;
// committing a transaction runs each added fragment up to resumed (its view put into its container) and each
// removed one down to detached.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity _activity;
        readonly List<Fragment> _fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        public IList<Fragment> Fragments => _fragments.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>
        /// A null tag here matches fragments added without a tag, while the real manager returns
        /// null for a null tag.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => _fragments.LastOrDefault(f => f.Tag == tag);

        public Fragment FindFragmentById(int id) => _fragments.LastOrDefault(f => f.Id == id);

        /// <summary>
        /// This stub adds a fragment that is already present a second time, while the real manager
        /// throws IllegalStateException.
        /// </summary>
        internal void Add(int containerViewId, Fragment fragment, string tag)
        {
            fragment.Id = containerViewId;
            fragment.Tag = tag;
            fragment.FragmentManager = this;
            fragment.Activity = _activity;
            _fragments.Add(fragment);
            fragment.OnCreate(null);
            // A nonzero container id that finds no view gives a null container here, where the
            // real manager throws IllegalArgumentException.
            var container = containerViewId == 0 ? null : _activity.FindViewById<ViewGroup>(containerViewId);
            if (fragment is DialogFragment { ShowsDialog: true } dialogFragment)
                dialogFragment.CreateDialog(container);
            else
            {
                fragment.View = fragment.OnCreateView(_activity.LayoutInflater, container, null);
                if (fragment.View != null)
                {
                    container?.AddView(fragment.View);
                    fragment.OnViewCreated(fragment.View, null);
                }
            }
            // The fragment always reaches resumed here, while the real manager moves it only as
            // far as the activity's current state.
            fragment.OnStart();
            fragment.OnResume();
            fragment.IsResumed = true;
            if (fragment.HasOptionsMenu)
                _activity.InvalidateOptionsMenu();
        }

        internal void Remove(Fragment fragment)
        {
            if (!_fragments.Remove(fragment))
                return;
            fragment.IsResumed = false;
            fragment.OnPause();
            fragment.OnStop();
            if (fragment.View != null)
            {
                (fragment.View.Parent as ViewGroup)?.RemoveView(fragment.View);
                fragment.OnDestroyView();
                fragment.View = null;
            }
            fragment.OnDestroy();
            fragment.Activity = null;
        }

        internal void Replace(int containerViewId, Fragment fragment, string tag)
        {
            foreach (var old in _fragments.Where(f => f.Id == containerViewId).ToList())
                Remove(old);
            Add(containerViewId, fragment, tag);
        }

        /// <summary>The menu items of the fragments that have one, as the activity builds its menu; true when any has.</summary>
        internal bool CreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            var withMenu = _fragments.Where(f => f.HasOptionsMenu).ToList();
            withMenu.ForEach(f => f.OnCreateOptionsMenu(menu, inflater));
            return withMenu.Count > 0;
        }

        internal bool PrepareOptionsMenu(IMenu menu)
        {
            var withMenu = _fragments.Where(f => f.HasOptionsMenu).ToList();
            withMenu.ForEach(f => f.OnPrepareOptionsMenu(menu));
            return withMenu.Count > 0;
        }

        internal bool OptionsItemSelected(IMenuItem item) => _fragments.Where(f => f.HasOptionsMenu).ToList().Any(f => f.OnOptionsItemSelected(item));
    }
}
