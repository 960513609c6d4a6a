using System.Drawing;

namespace FenleDor.UI.Data
{
    /// <summary>
    /// What a list header shows for a group: a stable id, the name and the group's colour.
    /// </summary>
    public interface IUIGrouping
    {
        long Id { get; }

        string Name { get; }

        Color Color { get; }
    }
}
