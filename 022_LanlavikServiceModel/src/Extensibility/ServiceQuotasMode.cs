/*
 * Selects how service quota values are overridden; each mode carries a French Description
 * attribute text, and Normal and Dev alias None and Restrict.
 */
using System.ComponentModel;

namespace Lanlavik.ServiceModel.Extensibility
{
    public enum ServiceQuotasMode
    {
        [Description("Mode normal : Les valeurs des quotas ne sont pas surchargées.")]
        None,
        [Description("Mode restrictifs (recommandé en développement) : Les valeurs des quotas sont restreints pour viser une configuration moyenne moins performante.")]
        Restrict,
        [Description("Mode maximum (recommandé pour le débugage pas à pas) : Les valeurs des quotas sont les valeurs maximales accceptées par le Framework WCF.")]
        Maximum,
        /// <summary>
        /// Custom is value 3; the aliases below add no new values, so Normal equals 0 and Dev
        /// equals 1.
        /// </summary>
        [Description("Mode personalisé : les valeurs des quotas sont personalisables.")]
        Custom,
        /// <summary>Normal mode (callers' name): no overload.</summary>
        Normal = None,
        /// <summary>Development mode (callers' name): restricted quotas.</summary>
        Dev = Restrict,
    }
}
