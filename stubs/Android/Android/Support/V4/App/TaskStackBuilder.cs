// Stands in for Android.Support.V4.App.TaskStackBuilder (Xamarin.Android.Support.Compat): the activities to start as one back stack.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context _context;

        protected TaskStackBuilder(Context context)
        {
            _context = context;
        }

        public List<Intent> Intents { get; } = new List<Intent>();

        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            Intents.Add(nextIntent);
            return this;
        }

        public TaskStackBuilder AddNextIntentWithParentStack(Intent nextIntent) => AddNextIntent(nextIntent);

        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;

        public PendingIntent GetPendingIntent(int requestCode, int flags) => PendingIntent.GetActivity(_context, requestCode, Intents[Intents.Count - 1], (PendingIntentFlags)flags);

        public void StartActivities() => Context.StartedActivities.AddRange(Intents);
    }
}
