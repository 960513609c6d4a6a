namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// How a picker offers its choices: in a dialog, or in a popup menu at the picker.
    /// </summary>
    public enum PickerMode
    {
        Dialog,
        Dropdown
    }
}
