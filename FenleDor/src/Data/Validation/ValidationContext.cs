using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FenleDor.Data.Validation
{
    /// <summary>
    /// Validates the attributed public properties of an object for one group (or for all rules
    /// when no group is given), then the custom checks; Errors holds one message per key.
    /// </summary>
    public class ValidationContext
    {
        private readonly object _target;
        private readonly string _group;
        private readonly List<Tuple<string, string, Func<object, bool>>> _customChecks = new List<Tuple<string, string, Func<object, bool>>>();

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>();

        public ValidationContext(object target, string group = null)
        {
            _target = target;
            _group = group;
        }

        /// <summary>
        /// Adds a check run after the attributes; when it returns false, <paramref name="errorMessage"/>
        /// is recorded under <paramref name="key"/> unless that key already has an error.
        /// </summary>
        public void AddCustomValidationCheck(string key, string errorMessage, Func<object, bool> check)
        {
            _customChecks.Add(Tuple.Create(key, errorMessage, check));
        }

        public bool IsValid()
        {
            Errors.Clear();

            foreach (var property in _target.GetType().GetRuntimeProperties().Where(p => p.GetMethod != null && p.GetMethod.IsPublic && !p.GetMethod.IsStatic))
            {
                foreach (var attribute in property.GetCustomAttributes<ValidationAttribute>(true).Where(a => a.AppliesTo(_group)))
                {
                    if (!attribute.IsValid(property.Name, property.GetValue(_target), out var errorMessage))
                    {
                        Errors[property.Name] = errorMessage;
                        break;
                    }
                }
            }

            foreach (var check in _customChecks.Where(c => !Errors.ContainsKey(c.Item1) && !c.Item3(_target)))
            {
                Errors[check.Item1] = check.Item2;
            }

            return !Errors.Any();
        }
    }
}
