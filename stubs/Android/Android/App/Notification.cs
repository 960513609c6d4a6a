// Stands in for Android.App.Notification (Mono.Android): what a notification shows, as its builder set it.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        public int LedARGB { get; set; }

        public string ChannelId { get; private set; }

        public string Ticker { get; private set; }

        public string ContentTitle { get; private set; }

        public string ContentText { get; private set; }

        public int SmallIcon { get; private set; }

        public int Color { get; private set; }

        public bool AutoCancel { get; private set; }

        public Net.Uri Sound { get; private set; }

        public PendingIntent ContentIntent { get; private set; }

        public InboxStyle Style { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification();

            /// <summary>
            /// The context is ignored here, unlike Android's builder, which uses it.
            /// </summary>
            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            Builder Set(System.Action<Notification> set)
            {
                set(_notification);
                return this;
            }

            public Builder SetTicker(string tickerText) => Set(n => n.Ticker = tickerText);

            public Builder SetContentTitle(string title) => Set(n => n.ContentTitle = title);

            public Builder SetContentText(string text) => Set(n => n.ContentText = text);

            public Builder SetSmallIcon(int icon) => Set(n => n.SmallIcon = icon);

            public Builder SetColor(int argb) => Set(n => n.Color = argb);

            public Builder SetAutoCancel(bool autoCancel) => Set(n => n.AutoCancel = autoCancel);

            public Builder SetSound(Net.Uri sound) => Set(n => n.Sound = sound);

            public Builder SetContentIntent(PendingIntent intent) => Set(n => n.ContentIntent = intent);

            public Builder SetStyle(InboxStyle style) => Set(n => n.Style = style);

            public Notification Build() => _notification;
        }

        public class InboxStyle : Java.Lang.Object
        {
            public string BigContentTitle { get; private set; }

            public List<string> Lines { get; } = new List<string>();

            public InboxStyle SetBigContentTitle(string title)
            {
                BigContentTitle = title;
                return this;
            }

            public InboxStyle AddLine(string line)
            {
                Lines.Add(line);
                return this;
            }
        }
    }
}
