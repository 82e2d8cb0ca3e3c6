using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// The kind of value a filter field holds (it chooses the editor and how values compare).
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public enum FieldType
    {
        /// <summary>Text.</summary>
        [EnumMember] String,
        /// <summary>Whole number.</summary>
        [EnumMember] Integer,
        /// <summary>Whole number or nothing.</summary>
        [EnumMember] NullableInteger,
        /// <summary>Decimal number.</summary>
        [EnumMember] Decimal,
        /// <summary>Decimal number or nothing.</summary>
        [EnumMember] NullableDecimal,
        /// <summary>Any number.</summary>
        [EnumMember] Numeric,
        /// <summary>Yes or no.</summary>
        [EnumMember] Boolean,
        /// <summary>Date and time.</summary>
        [EnumMember] DateTime,
        /// <summary>Time of day.</summary>
        [EnumMember] Time,
        /// <summary>A value chosen in a lookup.</summary>
        [EnumMember] Lookup,
        /// <summary>A value chosen in a combo box.</summary>
        [EnumMember] ComboBox,
    }
}
