using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// The comparisons a filter of the advanced filter can make; flags, so a field lists the ones it allows.
    /// Names that callers write in another form stand as aliases of the same value.
    /// </summary>
    [Flags]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public enum Criterion
    {
        /// <summary>No criterion.</summary>
        [EnumMember] None = 0,
        /// <summary>Not chosen yet.</summary>
        Undefined = None,
        /// <summary>Equal to the value.</summary>
        [EnumMember] Equals = 0x1,
        /// <summary>Equal to the value.</summary>
        EqualTo = Equals,
        /// <summary>Different from the value.</summary>
        [EnumMember] Different = 0x2,
        /// <summary>Different from the value.</summary>
        NotEqualTo = Different,
        /// <summary>Greater than the value.</summary>
        [EnumMember] GreaterThan = 0x4,
        /// <summary>Greater than or equal to the value.</summary>
        [EnumMember] GreaterThanOrEqualsTo = 0x8,
        /// <summary>Greater than or equal to the value.</summary>
        GreaterThanOrEqualTo = GreaterThanOrEqualsTo,
        /// <summary>Less than the value.</summary>
        [EnumMember] LessThan = 0x10,
        /// <summary>Less than or equal to the value.</summary>
        [EnumMember] LessThanOrEqualsTo = 0x20,
        /// <summary>Less than or equal to the value.</summary>
        LessThanOrEqualTo = LessThanOrEqualsTo,
        /// <summary>Equal to one of the values of the list.</summary>
        [EnumMember] In = 0x40,
        /// <summary>Equal to one of the values of the list.</summary>
        IN = In,
        /// <summary>Equal to one of the values of the list.</summary>
        Equals_Multiple = In,
        /// <summary>Equal to the value.</summary>
        Equals_Single = Equals,
        /// <summary>Equal to none of the values of the list.</summary>
        [EnumMember] NotIn = 0x80,
        /// <summary>Equal to none of the values of the list.</summary>
        NOT_IN = NotIn,
        /// <summary>Equal to none of the values of the list.</summary>
        Different_Multiple = NotIn,
        /// <summary>Has no value.</summary>
        [EnumMember] Null = 0x100,
        /// <summary>Has no value.</summary>
        IsNull = Null,
        /// <summary>Has a value.</summary>
        [EnumMember] NotNull = 0x200,
        /// <summary>Has a value.</summary>
        IsNotNull = NotNull,
        /// <summary>Text starting with the value, case ignored.</summary>
        [EnumMember] Alike = 0x400,
        /// <summary>Text equal to the value, case ignored.</summary>
        [EnumMember] EqualsWithoutCase = 0x800,
        /// <summary>Text containing the value, case ignored.</summary>
        [EnumMember] Contains = 0x1000,
        /// <summary>Text not containing the value, case ignored.</summary>
        [EnumMember] NotContains = 0x2000,
        /// <summary>Empty text (or no value).</summary>
        [EnumMember] Empty = 0x4000,
        /// <summary>Text that is not empty.</summary>
        [EnumMember] NotEmpty = 0x8000,
        /// <summary>One of the keys of the value list.</summary>
        [EnumMember] TableLike = 0x10000,
        /// <summary>None of the keys of the value list.</summary>
        [EnumMember] NotTableLike = 0x20000,
        Equal = Equals,
        GreaterThanOrEqual = GreaterThanOrEqualsTo,
        LessThanOrEqual = LessThanOrEqualsTo,
    }
}
