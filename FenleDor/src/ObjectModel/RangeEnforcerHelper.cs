/*
 * Gets the PropertyInfo from a property-access lambda, first unwrapping a unary conversion node.
 */
using System.Linq.Expressions;

namespace FenleDor.ObjectModel
{
    internal static class RangeEnforcerHelper
    {
        internal static System.Reflection.PropertyInfo GetPropertyInfoFromExpression(LambdaExpression ex)
        {
            // A body that is not a member access throws InvalidCastException.
            return (System.Reflection.PropertyInfo)(((MemberExpression)(
                ex.Body is UnaryExpression ? ((UnaryExpression)ex.Body).Operand : ex.Body)).Member);
        }
    }
}
