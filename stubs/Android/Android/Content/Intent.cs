// Stands in for Android.Content.Intent (Mono.Android): action, data, target class, flags and extras as written.
using System;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionSearch = "android.intent.action.SEARCH";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            SetClass(packageContext, type);
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Component = o.Component;
            Flags = o.Flags;
            if (o.Extras != null)
                Extras = new Bundle(o.Extras);
        }

        public string Action { get; set; }

        public Net.Uri Data { get; set; }

        public string Type { get; set; }

        public ComponentName Component { get; set; }

        public ActivityFlags Flags { get; set; }

        /// <summary>
        /// This returns the intent's own Bundle, so changing it changes the intent; Android's
        /// Extras returns a copy.
        /// </summary>
        public Bundle Extras { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Net.Uri data)
        {
            // Unlike Android, which clears any type set earlier, Type is kept.
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            // Unlike Android, which clears any data set earlier, Data is kept.
            Type = type;
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        Intent Put(string name, object value)
        {
            (Extras ??= new Bundle()).Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, long value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, double value) => Put(name, value);

        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public Intent PutExtra(string name, Bundle value) => Put(name, value);

        public Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public bool HasExtra(string name) => Extras?.ContainsKey(name) == true;

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
    }
}
