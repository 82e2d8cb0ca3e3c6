using System;

namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// A condition or value tree run on an object by <see cref="ExpressionManager"/>: property paths, constants,
    /// comparisons and the logical operators joining them.
    /// </summary>
    public sealed class Expression
    {
        /// <summary>
        /// The kinds of node.
        /// </summary>
        public enum NodeKind
        {
            /// <summary>A property path read on the object.</summary>
            Property,
            /// <summary>A fixed value.</summary>
            Constant,
            /// <summary>A comparison of <see cref="Left"/> and <see cref="Right"/>.</summary>
            Compare,
            /// <summary>Both sides hold.</summary>
            And,
            /// <summary>One side holds.</summary>
            Or,
            /// <summary><see cref="Left"/> does not hold.</summary>
            Not,
        }

        private Expression(NodeKind kind)
        {
            Kind = kind;
        }

        /// <summary>Gets the kind of node.</summary>
        public NodeKind Kind { get; private set; }

        /// <summary>Gets the property path (property nodes).</summary>
        public string Path { get; private set; }

        /// <summary>Gets the value (constant nodes).</summary>
        public object Value { get; private set; }

        /// <summary>Gets the comparison (compare nodes).</summary>
        public OperatorType Operator { get; private set; }

        /// <summary>Gets the left operand.</summary>
        public Expression Left { get; private set; }

        /// <summary>Gets the right operand.</summary>
        public Expression Right { get; private set; }

        /// <summary>
        /// A property path, e.g. "Values[0].Value"; an empty path is the object itself.
        /// </summary>
        public static Expression Property(string path)
        {
            return new Expression(NodeKind.Property) { Path = path ?? string.Empty };
        }

        /// <summary>
        /// A fixed value.
        /// </summary>
        public static Expression Constant(object value)
        {
            return new Expression(NodeKind.Constant) { Value = value };
        }

        /// <summary>
        /// A comparison (the right operand is ignored by <see cref="OperatorType.IsNull"/> and <see cref="OperatorType.IsEmpty"/>).
        /// </summary>
        public static Expression Compare(OperatorType op, Expression left, Expression right)
        {
            if (left == null)
            {
                throw new ArgumentNullException("left");
            }
            return new Expression(NodeKind.Compare) { Operator = op, Left = left, Right = right };
        }

        /// <summary>
        /// Both conditions.
        /// </summary>
        public static Expression And(Expression left, Expression right)
        {
            return Join(NodeKind.And, left, right);
        }

        /// <summary>
        /// One of the conditions.
        /// </summary>
        public static Expression Or(Expression left, Expression right)
        {
            return Join(NodeKind.Or, left, right);
        }

        /// <summary>
        /// The contrary of a condition.
        /// </summary>
        public static Expression Not(Expression operand)
        {
            if (operand == null)
            {
                throw new ArgumentNullException("operand");
            }
            return new Expression(NodeKind.Not) { Left = operand };
        }

        private static Expression Join(NodeKind kind, Expression left, Expression right)
        {
            if (left == null)
            {
                throw new ArgumentNullException("left");
            }
            if (right == null)
            {
                throw new ArgumentNullException("right");
            }
            return new Expression(kind) { Left = left, Right = right };
        }
    }
}
