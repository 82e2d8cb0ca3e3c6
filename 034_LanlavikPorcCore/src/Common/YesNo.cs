namespace Lanlavik.Porc.Core.Common
{
    using Lanlavik.Data;

    /// <summary>
    ///     Énumération représentant le code Booléen.
    /// </summary>
    [EnumDescription("Core.Common.YesNo")]
    public enum YesNo
    {
        /// <summary>
        ///     Vrai.
        /// </summary>
        [EnumValueDescription("Yes", "Y")]
        Yes,

        /// <summary>
        ///     Faux.
        /// </summary>
        [EnumValueDescription("No", "N")]
        No,
        YES = Yes,
        NO = 2,
    }
}
