/*
 * Restrict mode is a fixed ratio modifier with -75 percent. On each new channel factory, the
 * inherited logic cuts SendTimeout to a quarter, but only when it is below 20 minutes. Its
 * description is built from the same ratio and the same GetNewTimeoutValue that the binding change
 * uses.
 */
using System.Globalization;
using System.ServiceModel;

namespace Lanlavik.ServiceModel.Extensibility
{
    /// <summary>
    /// Mode permettant de reduire des timeouts de 75% par rapport à ce que contient la configuration
    /// </summary>
    internal class ServiceQuotasModifierForRestrictMode : ServiceQuotasModifierWithSpecificRatio
    {
        /// <summary>
        /// Contructeur permet de fixer le ratio pour ce mode
        /// </summary>
        public ServiceQuotasModifierForRestrictMode()
            : base(-75)
        {
        }

        /// <summary>
        /// Mode associé à l'implementation de l'interface
        /// </summary>
        public override ServiceQuotasMode AssociatedMode
        {
            get
            {
                return ServiceQuotasMode.Restrict;
            }
        }

        /// <summary>
        /// Description textuelle du mode
        /// </summary>
        public override string Description
        {
            get
            {
                // With -75, one minute gives 60000 + 60000 × -75 / 100 = 15000 ms, so the text
                // shows 15 seconds. Formatting uses the installed UI culture rather than the
                // current one.
                return string.Format(CultureInfo.InstalledUICulture, "Ce mode réduit le timeout client (SendTimeout) de {0}% de sa valeur nominale : 1 minute devient {1:g}s.", PercentageForNewValue, GetNewTimeoutValue(System.TimeSpan.FromMinutes(1), PercentageForNewValue)) +
                        System.Environment.NewLine + System.Environment.NewLine +
                        "L'objectif de ce mode est d'être plus exigeant pendant le développement sur les délais de nos traitements côté services afin de limiter le risque de dépassement de délai (TimeoutException) en production lors de de l'execution sur des configurations clients moins performantes." +
                        System.Environment.NewLine + System.Environment.NewLine +
                        "Le SendTimeout défini le délai d'attente maximal pour l'ensemble du processus d'appel service (envoie du message de requête et réception du message de réponse).";
            }
        }
    }
}
