using System.Collections.Generic;
using FenleDor.Data.UI;

namespace FenleDor.UI.ViewModels.Input
{
    /// <summary>
    /// The backing fields of Colors and SelectedColor.
    /// </summary>
    public partial class SubjectInputViewModel
    {
        private IEnumerable<UserColor> _colors;

        private UserColor _selectedColor;
    }
}
