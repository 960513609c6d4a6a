// Stands in for Android.Content.Context (Mono.Android). The device behind it is this process: system services are
// kept per name, shared preferences per file (under $HOME, the app's data folder), and the activities and services the code starts are
// kept in the public lists below for the host and the tests to read.
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";

        static readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();
        static readonly Dictionary<string, ISharedPreferences> _preferences = new Dictionary<string, ISharedPreferences>();

        public static List<Intent> StartedActivities { get; } = new List<Intent>();

        public static List<Intent> StartedServices { get; } = new List<Intent>();

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Resources Resources => Resources.App;

        public virtual Resources.Theme Theme => Resources.NewTheme();

        public virtual Context ApplicationContext => App.Application.Context;

        public virtual string PackageName => ResourceLoader.PackageName;

        public virtual AssetManager Assets { get; } = new AssetManager();

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        public virtual PackageManager PackageManager { get; } = new PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public Graphics.Color GetColor(int id) => Resources.GetColor(id);

        Views.LayoutInflater _inflater;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
                return _inflater ??= new Views.LayoutInflater(this);
            lock (_services)
            {
                if (!_services.TryGetValue(name, out var service))
                    _services[name] = service = CreateSystemService(name);
                return service;
            }
        }

        Java.Lang.Object CreateSystemService(string name)
        {
            switch (name)
            {
                case AlarmService: return new App.AlarmManager();
                case NotificationService: return new App.NotificationManager();
                case PowerService: return new OS.PowerManager();
                case InputMethodService: return new Views.InputMethods.InputMethodManager();
                default: return null;
            }
        }

        /// <summary>The file <paramref name="name"/> of the app's data folder ($HOME/shared_prefs here).</summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The mode argument is ignored, and every context that asks for the same name gets the
            // same object from this process-wide cache.
            var path = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "", "shared_prefs", name + ".xml");
            lock (_preferences)
            {
                if (!_preferences.TryGetValue(path, out var preferences))
                    _preferences[path] = preferences = new SharedPreferences(path);
                return preferences;
            }
        }

        /// <summary>
        /// This only records the intent for the host and the tests to read; unlike Android, no
        /// activity starts and no ActivityNotFoundException is thrown.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            lock (StartedActivities)
                StartedActivities.Add(intent);
        }

        public virtual ComponentName StartService(Intent service)
        {
            lock (StartedServices)
                StartedServices.Add(service);
            return service.Component;
        }

        public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);

        /// <summary>
        /// defStyleAttr and defStyleRes are ignored here, unlike Android, which falls back to them
        /// and to the theme for attributes the set lacks.
        /// </summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
    }
}
