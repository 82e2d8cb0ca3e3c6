namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// The comparisons an <see cref="Expression"/> can make between two values.
    /// </summary>
    public enum OperatorType
    {
        /// <summary>Equal.</summary>
        Equal,
        /// <summary>Text equal, case ignored.</summary>
        EqualIgnoreCase,
        /// <summary>Different.</summary>
        NotEqual,
        /// <summary>Greater than.</summary>
        GreaterThan,
        /// <summary>Greater than or equal.</summary>
        GreaterThanOrEqual,
        /// <summary>Less than.</summary>
        LessThan,
        /// <summary>Less than or equal.</summary>
        LessThanOrEqual,
        /// <summary>Text containing the other, case ignored.</summary>
        Contains,
        /// <summary>Text matching a pattern ('*' or '%' for any text, implicit at the end), case ignored.</summary>
        Like,
        /// <summary>Equal to one of the values of a list.</summary>
        In,
        /// <summary>No value.</summary>
        IsNull,
        /// <summary>No value or empty text.</summary>
        IsEmpty,
    }
}
