using System;

namespace FenleDor.UI.Data
{
    /// <summary>
    /// A sort description with an optional order, ascending by default.
    /// </summary>
    public class SortDescription<T>
    {
        /// <summary>
        /// Selector for the sort key; a null result orders as described in SortComparison.
        /// </summary>
        public Func<T, IComparable> Property { get; private set; }
        public SortOrder Order { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortDescription{T}"/> class.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="order">The order.</param>
        public SortDescription(Func<T, IComparable> property, SortOrder order = SortOrder.Ascending)
        {
            // The selector is required; Order defaults to Ascending.
            if (property == null) throw new ArgumentNullException(nameof(property));

            this.Property = property;
            this.Order = order;
        }
    }
}
