/*
 * Evaluates condition trees against live objects using reflection. A node is handled by its kind.
 * A property node reads a dotted path, optionally indexed, from the item, and can hand the value
 * to a caller-given function. And, Or and Not combine boolean results, and the other nodes compare
 * two operand values. Comparison first treats both values as decimals when both are numbers.
 * Otherwise it converts the right value to the type of the left value, and EntityKey values are
 * compared as keys. GetPredicate wraps this into a reusable Predicate.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// Runs <see cref="Expression"/> trees on objects.
    /// </summary>
    public static class ExpressionManager
    {
        /// <summary>
        /// Runs an expression on an object: the value read for a property or constant, a bool for a condition.
        /// </summary>
        public static object Execute(Expression expression, object item)
        {
            // No function is given, so property values are returned exactly as read.
            return Evaluate(expression, item, null, null);
        }

        /// <summary>
        /// A predicate testing the expression (a null expression lets everything pass).
        /// </summary>
        public static Predicate<T> GetPredicate<T>(Expression expression)
        {
            return GetPredicate<T>(expression, null, null);
        }

        /// <summary>
        /// A predicate testing the expression; each property value read is handed to <paramref name="function"/>
        /// (through <paramref name="parameters"/>, a <see cref="PropertyExpressionFunctionParameters"/>) and its result compared instead.
        /// </summary>
        public static Predicate<T> GetPredicate<T>(Expression expression, Func<ExpressionFunctionParametersBase, object> function, ExpressionFunctionParametersBase parameters)
        {
            if (expression == null)
            {
                // A null expression is the empty filter, so every item passes.
                return item => true;
            }
            // The root must be a condition: its result is cast to bool on every call.
            return item => (bool)Evaluate(expression, item, function, parameters);
        }

        private static object Evaluate(Expression expression, object item, Func<ExpressionFunctionParametersBase, object> function, ExpressionFunctionParametersBase parameters)
        {
            switch (expression.Kind)
            {
                case Expression.NodeKind.Constant:
                    return expression.Value;
                case Expression.NodeKind.Property:
                    // The same parameters object is overwritten on every property read, so all
                    // evaluations that use it share that instance.
                    object value = ReadPath(item, expression.Path);
                    PropertyExpressionFunctionParameters propertyParameters = parameters as PropertyExpressionFunctionParameters;
                    // The function applies only when parameters really is a
                    // PropertyExpressionFunctionParameters; any other parameters object is
                    // ignored.
                    if (function != null && propertyParameters != null)
                    {
                        propertyParameters.Property = value;
                        value = function(propertyParameters);
                    }
                    return value;
                case Expression.NodeKind.And:
                    // The C# && and || operators short-circuit, so the right side is not read once
                    // the left side decides the result.
                    return (bool)Evaluate(expression.Left, item, function, parameters) && (bool)Evaluate(expression.Right, item, function, parameters);
                case Expression.NodeKind.Or:
                    return (bool)Evaluate(expression.Left, item, function, parameters) || (bool)Evaluate(expression.Right, item, function, parameters);
                case Expression.NodeKind.Not:
                    // Not keeps its single operand in Left.
                    return !(bool)Evaluate(expression.Left, item, function, parameters);
                default:
                    object left = Evaluate(expression.Left, item, function, parameters);
                    // Unary comparisons such as IsNull and IsEmpty have no Right node and compare
                    // against null.
                    object right = expression.Right == null ? null : Evaluate(expression.Right, item, function, parameters);
                    return Compare(expression.Operator, left, right);
            }
        }

        private static bool Compare(OperatorType op, object left, object right)
        {
            switch (op)
            {
                case OperatorType.IsNull:
                    return left == null;
                case OperatorType.IsEmpty:
                    // Only strings count as empty; any other non-null value, such as an empty
                    // list, is not empty.
                    return left == null || (left is string && ((string)left).Length == 0);
                case OperatorType.Equal:
                    return AreEqual(left, right);
                case OperatorType.NotEqual:
                    return !AreEqual(left, right);
                case OperatorType.EqualIgnoreCase:
                    // A null on either side gives false, so two nulls are not equal ignoring case.
                    // Both sides are compared as current-culture text.
                    return left != null && right != null && string.Equals(Convert.ToString(left, CultureInfo.CurrentCulture), Convert.ToString(right, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
                case OperatorType.Contains:
                    // The match is a case-insensitive substring test on the text form of both
                    // values. For example, 1234 contains "23".
                    return left != null && right != null && Convert.ToString(left, CultureInfo.CurrentCulture).IndexOf(Convert.ToString(right, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case OperatorType.Like:
                    return left != null && right != null && IsLike(Convert.ToString(left, CultureInfo.CurrentCulture), Convert.ToString(right, CultureInfo.CurrentCulture));
                case OperatorType.In:
                    IEnumerable values = right as IEnumerable;
                    // A right value that is a string or not a list is compared as a single value.
                    if (values == null || right is string)
                    {
                        return AreEqual(left, right);
                    }
                    foreach (object candidate in values)
                    {
                        if (AreEqual(left, candidate))
                        {
                            return true;
                        }
                    }
                    return false;
                default:
                    // An ordering involving null is always false, whatever the operator.
                    if (left == null || right == null)
                    {
                        return false;
                    }
                    int order = Order(left, right);
                    switch (op)
                    {
                        case OperatorType.GreaterThan: return order > 0;
                        case OperatorType.GreaterThanOrEqual: return order >= 0;
                        case OperatorType.LessThan: return order < 0;
                        // Only LessThanOrEqual is left to reach this branch.
                        default: return order <= 0;
                    }
            }
        }

        private static bool AreEqual(object left, object right)
        {
            if (left == null || right == null)
            {
                // Null equals only null.
                return left == null && right == null;
            }
            // If either side is an EntityKey, both sides become keys, so a raw value can match the
            // key built from it.
            if (left is EntityKey || right is EntityKey)
            {
                return object.Equals(AsKey(left), AsKey(right));
            }
            return Order(left, right) == 0;
        }

        private static EntityKey AsKey(object value)
        {
            return value as EntityKey ?? EntityKey.GetKey(value);
        }

        private static int Order(object left, object right)
        {
            // Numbers of different types compare by value. For example, the int 1 and the double
            // 1.0 both become decimal 1 and give 0.
            if (IsNumber(left) && IsNumber(right))
            {
                return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
            }
            // Otherwise the left value sets the type. For example, int 5 against the string "5"
            // converts "5" to 5 and orders as 0.
            Type type = left.GetType();
            if (right.GetType() != type)
            {
                right = ConvertTo(right, type);
                if (right == null)
                {
                    // A right value that cannot be converted orders as -1, before the left value,
                    // and is never equal to it.
                    return object.Equals(left, right) ? 0 : -1;
                }
            }
            IComparable comparable = left as IComparable;
            if (comparable != null)
            {
                // Strings use a current-culture comparison that is sensitive to case; other types
                // use their own CompareTo.
                return left is string ? string.Compare((string)left, (string)right, StringComparison.CurrentCulture) : comparable.CompareTo(right);
            }
            // A type without an ordering can only be equal (0) or not (-1).
            return object.Equals(left, right) ? 0 : -1;
        }

        private static object ConvertTo(object value, Type type)
        {
            try
            {
                if (type.IsEnum)
                {
                    // Enums accept a name, matched ignoring case, or an underlying number.
                    return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
                }
                if (type == typeof(Guid) && value is string)
                {
                    return new Guid((string)value);
                }
                // Guid and TimeSpan are handled separately because Convert.ChangeType does not
                // parse strings into them.
                if (type == typeof(TimeSpan) && value is string)
                {
                    return TimeSpan.Parse((string)value, CultureInfo.CurrentCulture);
                }
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                // Each listed conversion failure turns into null, which Order reads as not equal.
                return null;
            }
            catch (InvalidCastException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    // Type.GetTypeCode reports an enum by its underlying integer code, so enums
                    // are excluded here to keep them off the decimal path.
                    return !value.GetType().IsEnum;
                default:
                    return false;
            }
        }

        private static bool IsLike(string text, string pattern)
        {
            // The pattern is escaped, then both * and % become .* as wildcards. Only the start is
            // anchored, so "a*c" matches "abcd", and any text that begins with the pattern matches
            // it.
            string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("%", ".*");
            return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// Each dotted segment is an optional property name followed by an optional [index], as in
        /// "Lines[0]" or "[key]".
        /// </summary>
        private static readonly Regex PathPart = new Regex(@"^(?<name>[^\[\]]*)(\[(?<index>[^\]]*)\])?$");

        private static object ReadPath(object item, string path)
        {
            object current = item;
            if (string.IsNullOrEmpty(path))
            {
                // An empty path means the item itself.
                return current;
            }
            foreach (string part in path.Split('.'))
            {
                if (current == null)
                {
                    // A null partway along the path makes the whole read null instead of throwing.
                    return null;
                }
                Match match = PathPart.Match(part);
                if (!match.Success)
                {
                    throw new ArgumentException("Invalid property path: " + path, "path");
                }
                string name = match.Groups["name"].Value;
                // An empty name, as in "[key]", indexes the current value directly.
                if (name.Length > 0)
                {
                    PropertyInfo property = current.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    if (property == null)
                    {
                        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} has no property {1}.", current.GetType().Name, name), "path");
                    }
                    current = property.GetValue(current, null);
                }
                // The index is applied after the property is read. For example, "Lines[0].Amount"
                // reads Lines, then item 0, then Amount.
                if (match.Groups["index"].Success && current != null)
                {
                    current = ReadIndex(current, match.Groups["index"].Value);
                }
            }
            return current;
        }

        private static object ReadIndex(object collection, string index)
        {
            int position;
            IList list = collection as IList;
            if (list != null && int.TryParse(index, NumberStyles.Integer, CultureInfo.InvariantCulture, out position))
            {
                // An index out of range reads as null instead of throwing.
                return position >= 0 && position < list.Count ? list[position] : null;
            }
            IDictionary dictionary = collection as IDictionary;
            if (dictionary != null)
            {
                // Dictionary keys are looked up as the index text, and a missing key gives null.
                return dictionary.Contains(index) ? dictionary[index] : null;
            }
            // Any other collection must have an indexer that takes a string.
            PropertyInfo indexer = collection.GetType().GetProperty("Item", new[] { typeof(string) });
            if (indexer == null)
            {
                throw new ArgumentException(collection.GetType().Name + " has no indexer.", "index");
            }
            return indexer.GetValue(collection, new object[] { index });
        }
    }
}
