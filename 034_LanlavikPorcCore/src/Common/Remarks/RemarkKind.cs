using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Types de valeurs possibles pour les valeurs de la remarque
    /// </summary>
    [EnumDescription("Core.Common.Remarks.RemarkKind")]
    public enum RemarkKind
    {
        /// <summary>
        /// Simple
        /// </summary>
        [EnumValueDescription("Simple", "S")]
        Simple = 0,
        /// <summary>
        /// Numeric
        /// </summary>
        [EnumValueDescription("Numeric", "N")]
        Numeric = 1,
        /// <summary>
        /// List
        /// </summary>
        [EnumValueDescription("List", "L")]
        List = 2,
        /// <summary>
        /// Date
        /// </summary>
        [EnumValueDescription("Date", "D")]
        Date = 3,
        /// <summary>
        /// Hour
        /// </summary>
        [EnumValueDescription("Hour", "H")]
        Hour = 4,
        /// <summary>
        /// Text
        /// </summary>
        [EnumValueDescription("Text", "T")]
        Text = 5,
        /// <summary>
        /// Boolean
        /// </summary>
        [EnumValueDescription("Boolean", "B")]
        Boolean = 6,
        ListValue = List,
        /// <summary>
        /// Integer
        /// </summary>
        [EnumValueDescription("Integer", "I")]
        Integer = 7,
        /// <summary>
        /// Boolean list (yes / no / unknown)
        /// </summary>
        [EnumValueDescription("BooleanList", "O")]
        BooleanList = 8,
        None = Simple,
        Time = Hour,
        Select = List,
        BooleanRemark = Boolean,
        StringRemark = Text,
        BooleanListRemark = BooleanList,
        ListRemark = List,
        QuantitativeRemark = Numeric,
        DateTimeRemark = Date,
        TimeSpanRemark = Hour,
        BodyCondition = Numeric,
        DateValue = Date,
        Exist = Simple,
        StringList = List,
        TextValue = Text,
        TimeValue = Hour,
        /// <summary>Numérique décimal.</summary>
        Double = Numeric,
        Logical = Boolean,
        Combination = BooleanList,
        DynamicList = List,
        Empty = None,
        Enumeration = List,
        Float = Numeric,
        ListEditable = 10,
        Number = Numeric,
        Quantity = Numeric,
        Value = 9,
    }
}
