namespace Lanlavik.Data
{
    /// <summary>
    /// The kind of value of a dynamic cell or control (a field described at run time).
    /// </summary>
    public enum DynamicDataType
    {
        /// <summary>Unknown kind.</summary>
        None = 0,

        /// <summary>A text on one line.</summary>
        String = 1,

        /// <summary>An integer.</summary>
        Int = 2,

        /// <summary>A floating-point number.</summary>
        Float = 3,

        /// <summary>A decimal number (amounts).</summary>
        Decimal = 4,

        /// <summary>A yes/no value.</summary>
        Bool = 5,

        /// <summary>A date with its time.</summary>
        DateTime = 6,

        /// <summary>A date without time.</summary>
        Date = 7,

        /// <summary>A time of day.</summary>
        Time = 8,

        /// <summary>A text on several lines.</summary>
        Memo = 9,

        /// <summary>A formatted text (RTF).</summary>
        MemoRTF = 10,

        /// <summary>A value of an enumeration.</summary>
        Enum = 11,

        /// <summary>A value chosen in a lookup.</summary>
        Lookup = 12,

        /// <summary>Several values chosen in a lookup.</summary>
        LookupMultiSelection = 13,

        /// <summary>An image.</summary>
        Image = 14,

        /// <summary>A button.</summary>
        Button = 15,

        /// <summary>A value chosen in a drop-down list.</summary>
        Combo = 16,

        /// <summary>A counted quantity (decimal).</summary>
        CountingNumber = 17,

        /// <summary>A text in upper case.</summary>
        StringUpperCase = 18,

        /// <summary>A text in lower case.</summary>
        StringLowerCase = 19,

        /// <summary>An identifier.</summary>
        Guid = 20,

        /// <summary>A list of references.</summary>
        ReferenceList = 21,

        Boolean = Bool,
        Number = Int,
        Double = Float,
        CurrencyDecimal = Decimal,
        Enumeration = Enum,
        Note = Memo,
        Text = String,
    }
}
