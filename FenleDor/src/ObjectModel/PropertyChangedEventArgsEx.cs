/*
 * Extends standard property-change arguments with the property's old and new values, stored as
 * objects, set at construction and read-only afterwards.
 */
using System;
using System.ComponentModel;

namespace FenleDor.ObjectModel
{
    public class PropertyChangedEventArgsEx : PropertyChangedEventArgs
    {
        public Object OldValue { get; private set; }
        public Object NewValue { get; private set; }

        public PropertyChangedEventArgsEx(String propertyName, Object oldValue, Object newValue)
            : base(propertyName)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
    }
}
