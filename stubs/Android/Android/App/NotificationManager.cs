// Stands in for Android.App.NotificationManager (Mono.Android): Notifications holds what is posted, by id.
using System.Collections.Generic;

namespace Android.App
{
    public class NotificationManager : Java.Lang.Object
    {
        public Dictionary<int, Notification> Notifications { get; } = new Dictionary<int, Notification>();

        public List<NotificationChannel> Channels { get; } = new List<NotificationChannel>();

        /// <summary>
        /// A repeated id replaces the whole channel here; Android updates only the existing
        /// channel's name and description.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            Channels.RemoveAll(c => c.Id == channel.Id);
            Channels.Add(channel);
        }

        public void Notify(int id, Notification notification)
        {
            lock (Notifications)
                Notifications[id] = notification;
        }

        public void Cancel(int id)
        {
            lock (Notifications)
                Notifications.Remove(id);
        }
    }
}
