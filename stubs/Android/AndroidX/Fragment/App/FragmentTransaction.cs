// Stands in for AndroidX.Fragment.App.FragmentTransaction (Xamarin.AndroidX.Fragment): operations run on Commit.
using System;
using System.Collections.Generic;

namespace AndroidX.Fragment.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        readonly List<Action> _operations = new List<Action>();
        readonly List<Fragment> _added = new List<Fragment>();
        bool _addToBackStack;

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
            _added.Add(fragment);
            return Then(() => _manager.Add(containerViewId, fragment, tag));
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _added.Add(fragment);
            return Then(() => _manager.Replace(containerViewId, fragment, tag));
        }

        public FragmentTransaction Remove(Fragment fragment) => Then(() => _manager.Remove(fragment));

        public FragmentTransaction AddToBackStack(string name)
        {
            _addToBackStack = true;
            return this;
        }

        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction SetTransition(int transit) => this;

        public int Commit()
        {
            foreach (var operation in _operations)
                operation();
            if (_addToBackStack)
                _manager.PushBackStack(_added);
            return _manager.BackStackEntryCount;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow() => Commit();
    }
}
