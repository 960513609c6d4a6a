using System;

namespace FenleDor.UI.ViewModels.Settings
{
    /// <summary>
    /// A day of the week with its display name, as a picker item.
    /// </summary>
    public class DayMapping
    {
        public DayMapping(DayOfWeek dayOfWeek, string name)
        {
            DayOfWeek = dayOfWeek;
            Name = name;
        }

        public DayOfWeek DayOfWeek { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
