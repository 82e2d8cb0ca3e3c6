using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Valeurs possibles d'une remarque booléenne
    /// </summary>
    [EnumDescription("Core.Common.Remarks.RemarkBooleanListValue")]
    public enum RemarkBooleanListValue
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumValueDescription("Unknown", "0")]
        Unknown = 0,
        /// <summary>
        /// Oui
        /// </summary>
        [EnumValueDescription("Yes", "1")]
        Yes = 1,
        /// <summary>
        /// Non
        /// </summary>
        [EnumValueDescription("No", "2")]
        No = 2,
        YES = Yes,
        Empty = Unknown,
        None = Unknown,
        False = No,
        NeitherTrueNorFalse = Unknown,
        True = Yes,
    }
}
