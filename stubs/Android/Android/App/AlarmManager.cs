// Stands in for Android.App.AlarmManager (Mono.Android): Alarms lists the alarms now set; setting one again for an
// equal pending intent replaces it, Cancel removes it and keeps the pending intent in Cancelled.
using System.Collections.Generic;

namespace Android.App
{
    public class AlarmManager : Java.Lang.Object
    {
        public List<Alarm> Alarms { get; } = new List<Alarm>();

        public List<PendingIntent> Cancelled { get; } = new List<PendingIntent>();

        /// <summary>
        /// Always true here; Android answers false when the app may not schedule exact alarms.
        /// </summary>
        public bool CanScheduleExactAlarms() => true;

        void Add(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(a => a.Operation.Equals(operation));
                Alarms.Add(new Alarm(type, triggerAtMillis, intervalMillis, operation));
            }
        }

        /// <summary>
        /// Set, SetExact and SetExactAndAllowWhileIdle are recorded alike here, while Android may
        /// fire a Set alarm inexactly.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => Add(type, triggerAtMillis, 0, operation);

        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Add(type, triggerAtMillis, 0, operation);

        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Add(type, triggerAtMillis, 0, operation);

        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Add(type, triggerAtMillis, intervalMillis, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(a => a.Operation.Equals(operation));
                Cancelled.Add(operation);
            }
        }

        public sealed class Alarm
        {
            public Alarm(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
            {
                Type = type;
                TriggerAtMillis = triggerAtMillis;
                IntervalMillis = intervalMillis;
                Operation = operation;
            }

            public AlarmType Type { get; }

            public long TriggerAtMillis { get; }

            public long IntervalMillis { get; }

            public PendingIntent Operation { get; }
        }
    }
}
