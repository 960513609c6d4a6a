/*
 * Gives any object that raises property-change notifications a fluent way to create a
 * ChangeTracker over itself.
 */
using System.ComponentModel;

namespace FenleDor.ObjectModel
{
    public static class ChangeTrackerExtensions
    {
        public static ChangeTracker TrackChanges(this INotifyPropertyChanged obj)
        {
            return new ChangeTracker(obj);
        }
    }
}
