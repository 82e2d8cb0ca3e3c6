namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// The comparisons an <see cref="Expression"/> can make between two values. The search box casts its
    /// SearchOperatorType (2, 4, 32, 32768) to this type, so those four keep the same values.
    /// </summary>
    public enum OperatorType
    {
        /// <summary>Equal.</summary>
        Equal = 2,
        /// <summary>Text equal, case ignored.</summary>
        EqualIgnoreCase = 32768,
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
        Contains = 4,
        /// <summary>Text matching a pattern ('*' or '%' for any text, implicit at the end), case ignored.</summary>
        Like = 32,
        /// <summary>Equal to one of the values of a list.</summary>
        In,
        /// <summary>No value.</summary>
        IsNull,
        /// <summary>No value or empty text.</summary>
        IsEmpty,
    }
}
