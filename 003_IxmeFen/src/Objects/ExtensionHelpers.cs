/*
 * Reads the member name from a lambda such as x => x.Name; its body must be a plain member access,
 * or the cast throws.
 */
using System;
using System.Linq.Expressions;

namespace IxmeFen.Objects {
    static class ExtensionHelpers {
        public static string GetMemberName<T, TProperty>(this Expression<Func<T, TProperty>> propertyExpression) {
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }
    }
}
