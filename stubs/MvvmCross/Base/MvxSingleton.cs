// Stand-in for MvvmCross's MvxSingleton / MvxSingleton<T>, written for this project.
using System;
using System.Collections.Generic;

namespace MvvmCross.Base
{
    public abstract class MvxSingleton : IDisposable
    {
        private static readonly List<MvxSingleton> Singletons = new List<MvxSingleton>();

        protected MvxSingleton()
        {
            lock (Singletons)
            {
                Singletons.Add(this);
            }
        }

        /// <summary>
        /// Drops every singleton, so the next Mvx.IoCProvider access starts an empty container.
        /// </summary>
        public static void ClearAllSingletons()
        {
            MvxSingleton[] all;
            lock (Singletons)
            {
                all = Singletons.ToArray();
                Singletons.Clear();
            }

            foreach (var singleton in all)
            {
                singleton.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing) { }
    }

    public abstract class MvxSingleton<TInterface> : MvxSingleton where TInterface : class
    {
        protected MvxSingleton()
        {
            // A second construction just replaces Instance here; MvvmCross throws instead when an
            // instance already exists.
            Instance = this as TInterface;
        }

        public static TInterface Instance { get; private set; }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && ReferenceEquals(Instance, this))
            {
                Instance = null;
            }
        }
    }
}
