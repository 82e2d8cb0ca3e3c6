using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    /// <summary>
    /// Les écrans pouvant être lancés à l'ouverture de l'application
    /// </summary>
    /// <remarks>
    /// <li>Il doit chaqu'un nom en <see cref="EnumValueDescriptionAttribute"/> doit être unique</li>
    /// </remarks>
    [EnumDescription("Core.Common.Preferences.FormAutomaticLaunch")]
    public enum FormAutomaticLaunch
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescription("None", 0)]
        None = 0,
        /// <summary>
        /// Période collective
        /// </summary>
        [EnumValueDescription("CollectivePeriodResults", 1)]
        CollectivePeriodResults = 1,
        Cockpit = 2,
    }
}
