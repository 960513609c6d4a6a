// Stands in for Android.App.Application (Mono.Android): the app object; Application.Context is the one created last
// (a plain one when the host has made none). Its activity lifecycle callbacks hear of each activity's create, resume
// and destroy.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application _current;
        readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            _current = this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _current = this;
        }

        public static Context Context => _current ?? new Application();

        /// <summary>The main looper's context (null before the host prepares it).</summary>
        public static System.Threading.SynchronizationContext SynchronizationContext => Looper.MainLooper?.SynchronizationContext;

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        internal void DispatchActivityLifecycle(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in _callbacks.ToArray())
                call(callback);
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityResumed(Activity activity);

            void OnActivityDestroyed(Activity activity);
        }
    }
}
