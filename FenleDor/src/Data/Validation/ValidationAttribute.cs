using System;
using System.Linq;

namespace FenleDor.Data.Validation
{
    /// <summary>
    /// A rule on a property, checked by <see cref="ValidationContext"/>. A rule with groups is
    /// checked only when the context validates one of those groups, or validates without a group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Replaces the rule's own message when set.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The name the message uses in place of the property's.
        /// </summary>
        public string PropertyName { get; set; }

        public string[] Groups { get; set; }

        public string Group
        {
            get => Groups?.FirstOrDefault();
            set => Groups = new[] { value };
        }

        public abstract bool IsValid(string propertyName, object propertyValue, out string errorMessage);

        public bool AppliesTo(string group)
        {
            return group == null || Groups == null || Groups.Length == 0 || Groups.Contains(group);
        }

        /// <summary>
        /// Returns <paramref name="valid"/>; when false, the message is ErrorMessage or the format
        /// filled with the property's name and then <paramref name="args"/>.
        /// </summary>
        protected bool Result(bool valid, string propertyName, string format, out string errorMessage, params object[] args)
        {
            errorMessage = valid
                ? string.Empty
                : ErrorMessage ?? string.Format(format, new object[] { PropertyName ?? propertyName }.Concat(args).ToArray());

            return valid;
        }
    }
}
