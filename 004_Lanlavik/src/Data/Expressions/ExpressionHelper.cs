/*
 * Builds one condition tree from an advanced filter: each filter becomes a comparison on a
 * property path, and the filters of a list, or of a group, are joined with And and Or. The public
 * overloads index the given fields by Id once, then walk the elements in order. Each element is
 * turned into a node, which is either a nested list for a group or a single comparison for a
 * filter. The nodes are then folded so that And binds tighter than Or. Unknown fields and missing
 * criteria throw InvalidOperationException, while empty elements and groups simply drop out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// Turns the elements of an advanced filter into an <see cref="Expression"/>.
    /// </summary>
    public static class ExpressionHelper
    {
        /// <summary>
        /// The expression of one element (a filter or a group).
        /// </summary>
        public static Expression BuildExpression(FilterElement element, IEnumerable<FilterField> fields)
        {
            // A single element goes through the list overload so that groups and joining follow
            // one path.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return BuildExpression(new[] { element }, fields);
        }

        /// <summary>
        /// The expression of a list of elements, each joined to the next by its operator (And before Or, as
        /// written; a group is bracketed). An empty list gives null (no condition).
        /// </summary>
        public static Expression BuildExpression(IEnumerable<FilterElement> elements, IEnumerable<FilterField> fields)
        {
            if (elements == null)
            {
                throw new ArgumentNullException("elements");
            }
            // Fields without an Id are dropped, and when Ids repeat, the first field wins, so
            // duplicate Ids never make ToDictionary throw.
            Dictionary<string, FilterField> fieldsById = (fields ?? Enumerable.Empty<FilterField>()).Where(field => field.Id != null).GroupBy(field => field.Id).ToDictionary(group => group.Key, group => group.First());

            // result holds the Or of the finished terms; term is the And-chain being built;
            // joining is the operator of the last element kept, which says how that element joins
            // the next one.
            Expression result = null;
            Expression term = null;
            Operator? joining = null;
            // Worked case: A (And), B (Or), C. At A, term becomes A and joining becomes And. At B,
            // term becomes A and B, and joining becomes Or. At C, result becomes A and B, and term
            // becomes C. The final step then gives (A and B) or C. The operator on the last
            // element is never used.
            foreach (FilterElement element in elements)
            {
                Expression current = BuildElement(element, fieldsById);
                if (current == null)
                {
                    // A skipped element leaves joining untouched, so the operator before it joins
                    // across the gap.
                    continue;
                }
                if (term == null)
                {
                    term = current;
                }
                else if (joining == Operator.Or)
                {
                    // On an Or, the And-chain built so far is finished and added to result, and
                    // the current node starts a new chain.
                    result = result == null ? term : Expression.Or(result, term);
                    term = current;
                }
                else
                {
                    term = Expression.And(term, current);
                }
                joining = element.Operator;
            }
            // With no usable element, term stays null and so does the result, which means no
            // condition.
            if (term != null)
            {
                result = result == null ? term : Expression.Or(result, term);
            }
            return result;
        }

        /// <summary>
        /// A group is bracketed by building its list on its own and inserting the result as one
        /// node. It reuses the deduplicated fields already indexed here.
        /// </summary>
        private static Expression BuildElement(FilterElement element, Dictionary<string, FilterField> fieldsById)
        {
            if (element.Group != null)
            {
                // A group whose Filters is null yields null and is skipped by the caller.
                return element.Group.Filters == null ? null : BuildExpression(element.Group.Filters, fieldsById.Values);
            }
            if (element.Filter == null)
            {
                return null;
            }
            return BuildFilter(element.Filter, fieldsById);
        }

        private static Expression BuildFilter(Filter filter, Dictionary<string, FilterField> fieldsById)
        {
            FilterField field;
            // A null FilterFieldId is rejected here before TryGetValue, which would throw
            // ArgumentNullException on a null key.
            if (filter.FilterFieldId == null || !fieldsById.TryGetValue(filter.FilterFieldId, out field))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The filter field '{0}' is not among the fields given.", filter.FilterFieldId));
            }
            if (!filter.Criterion.HasValue || filter.Criterion.Value == Criterion.None)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The filter on '{0}' has no criterion.", filter.FilterFieldId));
            }

            // The field's Path is read when set; otherwise its Id doubles as the property path.
            Expression property = Expression.Property(field.Path ?? field.Id);
            // The constant is built for every criterion, even the ones that ignore it, such as In,
            // Null and Empty.
            Expression value = Expression.Constant(filter.Value);
            switch (filter.Criterion.Value)
            {
                case Criterion.Equals:
                    return Expression.Compare(OperatorType.Equal, property, value);
                case Criterion.Different:
                    return Expression.Compare(OperatorType.NotEqual, property, value);
                case Criterion.GreaterThan:
                    return Expression.Compare(OperatorType.GreaterThan, property, value);
                case Criterion.GreaterThanOrEqualsTo:
                    return Expression.Compare(OperatorType.GreaterThanOrEqual, property, value);
                case Criterion.LessThan:
                    return Expression.Compare(OperatorType.LessThan, property, value);
                case Criterion.LessThanOrEqualsTo:
                    return Expression.Compare(OperatorType.LessThanOrEqual, property, value);
                case Criterion.In:
                    // ListOf decides where the values of the list come from.
                    return Expression.Compare(OperatorType.In, property, ListOf(filter));
                case Criterion.NotIn:
                    // Negative criteria wrap the positive comparison in Not rather than using
                    // separate operators.
                    return Expression.Not(Expression.Compare(OperatorType.In, property, ListOf(filter)));
                case Criterion.TableLike:
                    // TableLike always compares against ValueList. A missing list becomes empty,
                    // so TableLike then matches nothing and NotTableLike matches everything.
                    return Expression.Compare(OperatorType.In, property, Expression.Constant(filter.ValueList ?? new List<EntityKey>()));
                case Criterion.NotTableLike:
                    return Expression.Not(Expression.Compare(OperatorType.In, property, Expression.Constant(filter.ValueList ?? new List<EntityKey>())));
                case Criterion.Null:
                    // IsNull and IsEmpty take no right operand; null is passed instead.
                    return Expression.Compare(OperatorType.IsNull, property, null);
                case Criterion.NotNull:
                    return Expression.Not(Expression.Compare(OperatorType.IsNull, property, null));
                case Criterion.Empty:
                    return Expression.Compare(OperatorType.IsEmpty, property, null);
                case Criterion.NotEmpty:
                    return Expression.Not(Expression.Compare(OperatorType.IsEmpty, property, null));
                case Criterion.Alike:
                    return Expression.Compare(OperatorType.Like, property, value);
                case Criterion.EqualsWithoutCase:
                    return Expression.Compare(OperatorType.EqualIgnoreCase, property, value);
                case Criterion.Contains:
                    return Expression.Compare(OperatorType.Contains, property, value);
                case Criterion.NotContains:
                    return Expression.Not(Expression.Compare(OperatorType.Contains, property, value));
                // Any criterion value not listed above, such as a combination of values, throws
                // instead of being guessed at.
                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The filter on '{0}' has more than one criterion ({1}).", filter.FilterFieldId, filter.Criterion.Value));
            }
        }

        /// <summary>
        /// The values of a list criterion: the value when it is a list, else the value list.
        /// </summary>
        private static Expression ListOf(Filter filter)
        {
            // A string is enumerable but counts as one value, so it is excluded from being read as
            // a list.
            if (filter.Value is IEnumerable && !(filter.Value is string))
            {
                return Expression.Constant(filter.Value);
            }
            if (filter.ValueList != null)
            {
                return Expression.Constant(filter.ValueList);
            }
            // Example: Value "abc" with no ValueList gives a one-element array holding "abc". A
            // null Value gives an empty array, so In matches nothing.
            return Expression.Constant(filter.Value == null ? new object[0] : new[] { filter.Value });
        }
    }
}
