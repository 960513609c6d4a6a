/*
 * Describes one drawer entry: a label string resource, an icon glyph and the view model type it
 * leads to. Instances are created only through ForViewModel, which takes that type as a generic
 * argument.
 */
using System;
using FenleDor.Data.UI;

namespace FenleDor.Droid.Views
{
    class NavigationItem
    {
        public int TextResourceId { get; private set; }
        public Glyph Glyph { get; private set; }
        public Type ViewModelType { get; private set; }

        private NavigationItem(int textResId, Glyph glyph, Type viewModelType)
        {
            this.TextResourceId = textResId;
            this.Glyph = glyph;
            this.ViewModelType = viewModelType;
        }

        public static NavigationItem ForViewModel<TViewModel>(int textResId, Glyph glyph)
        {
            return new NavigationItem(textResId, glyph, typeof(TViewModel));
        }
    }
}
