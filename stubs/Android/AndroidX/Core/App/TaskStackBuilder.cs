// Stands in for AndroidX.Core.App.TaskStackBuilder (Xamarin.AndroidX.Core): the activities to start as one back stack.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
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

        /// <summary>
        /// Only the last intent goes into the pending intent here; the real builder starts the
        /// whole stack.
        /// </summary>
        public PendingIntent GetPendingIntent(int requestCode, int flags) => PendingIntent.GetActivity(_context, requestCode, Intents[Intents.Count - 1], (PendingIntentFlags)flags);
    }
}
