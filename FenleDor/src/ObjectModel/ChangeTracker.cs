using System.ComponentModel;

namespace FenleDor.ObjectModel
{
    /// <summary>
    /// Records whether an object raised any property change since the tracker was made.
    /// </summary>
    public class ChangeTracker
    {
        private bool _hasChanges;

        public ChangeTracker(INotifyPropertyChanged obj)
        {
            obj.PropertyChanged += (sender, e) => _hasChanges = true;
        }

        public bool HasChanges()
        {
            return _hasChanges;
        }
    }
}
