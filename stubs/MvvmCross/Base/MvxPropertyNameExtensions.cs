// Stand-in for MvvmCross's property-name-from-expression helper, written for this project.
using System.Linq.Expressions;

namespace MvvmCross.Base
{
    internal static class MvxPropertyNameExtensions
    {
        /// <summary>
        /// The name of the last member in an expression such as () => ViewModel.Settings.RemindersEnabled.
        /// </summary>
        public static string GetPropertyName(this LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
