// Stands in for AndroidX.Fragment.App.FragmentTransaction (Xamarin.AndroidX.Fragment): operations run on Commit.
using System;
using System.Collections.Generic;

namespace AndroidX.Fragment.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        readonly List<Action> _operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        FragmentTransaction Then(Action operation)
        {
            _operations.Add(operation);
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            return Then(() => _manager.Add(containerViewId, fragment, tag));
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            return Then(() => _manager.Replace(containerViewId, fragment, tag));
        }

        public FragmentTransaction Remove(Fragment fragment) => Then(() => _manager.Remove(fragment));

        /// <summary>
        /// Operations run at once here, and 0 is always returned; the real Commit schedules them
        /// for later and returns -1 when the transaction is not on the back stack.
        /// </summary>
        public int Commit()
        {
            foreach (var operation in _operations)
                operation();
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();
    }
}
