/*
 * Input formatting and range settings for a value property: increment step, nullability, maximum
 * length and casing, display and input formats, and fixed decimal or integer. It also covers
 * filter characters and their mode, min and max bounds, and numeric-only paste.
 */
using System;
using System.Windows.Controls;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IValuePropertyDescriptor
    {
        Double IncrementStep { get; set; }

        Boolean IsNullable { get; set; }

        Int32 MaxLength { get; set; }

        CharacterCasing CharacterCasing { get; set; }

        String FormatText { get; set; }

        IFormatProvider FormatProvider { get; set; }

        String InputFormatText { get; set; }

        Boolean FixedDecimal { get; set; }

        Boolean FixedInteger { get; set; }

        String FilterChar { get; set; }

        Lanlavik.Windows.Controls.FilterCharMode FilterCharMode { get; set; }

        /// <summary>
        /// MinValue and MaxValue are typed object, so this contract fixes neither their type nor a
        /// check that Min is below Max.
        /// </summary>
        object MinValue { get; set; }

        object MaxValue { get; set; }

        Boolean PasteOnlyNumericCharacters { get; set; }
    }
}
