using System.Collections;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A widget that picks one item of a list, so it can be bound the same way whatever it shows.
    /// </summary>
    public interface IListPicker
    {
        object SelectedItem { get; set; }

        IEnumerable ItemsSource { get; set; }
    }
}
