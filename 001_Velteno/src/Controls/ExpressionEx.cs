using System;
using System.Linq.Expressions;

namespace Velteno.Controls
{
    /// <summary>
    /// Reads member names out of lambda expressions, so bindable properties can be named without
    /// string literals.
    /// </summary>
    internal static class ExpressionEx
    {
        /// <summary>
        /// Gives the dotted member path of the getter, e.g. "p => p.A.B" gives "A.B".
        /// </summary>
        public static string GetPropertyPath<TDeclarer, T>(Expression<Func<TDeclarer, T>> getter)
        {
            var body = getter.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            var path = string.Empty;
            while (body is MemberExpression member)
            {
                path = path.Length == 0 ? member.Member.Name : member.Member.Name + "." + path;
                body = member.Expression;
            }

            if (path.Length == 0)
            {
                throw new ArgumentException("The expression does not name a property.", nameof(getter));
            }
            return path;
        }
    }
}
