using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Defini si une remarque aux événements est importante car uniquement celles non importantes peuvent être supprimées.
    /// </summary>
    [EnumDescription("Core.Common.Remarks.RemarkAlert")]
    public enum RemarkAlert
    {
        /// <summary>
        /// Importante
        /// </summary>
        [EnumValueDescription("Positive", "P")]
        Positive = 0,
        /// <summary>
        /// Pas importante
        /// </summary>
        [EnumValueDescription("Negative", "N")]
        Negative = 1,
    }
}
