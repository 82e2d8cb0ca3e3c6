/*
 * Custom mode, and the base of Restrict mode: scales each new channel factory's SendTimeout by a
 * fixed signed percentage set at construction. GetNewTimeoutValue does the arithmetic and also
 * produces the description example. The percentage is exposed through PercentageForNewValue to
 * ServiceQuotasModifierBase.GetCurrentRatioForTimeouts.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using Lanlavik.ServiceModel.Extensibility;

namespace Lanlavik.ServiceModel.Extensibility
{
    /// <summary>
    /// Mode permettant d increaser ou de reduire des timeouts par un ratio par rapport à ce que contient la configuration
    /// </summary>
    internal class ServiceQuotasModifierWithSpecificRatio : ServiceQuotasModifierBase
    {
        /// <summary>
        /// Pourcentage a ajouter aux valeurs de la configuration (issues par exemple des reglages ou du fichier de configuration)
        /// </summary>
        private readonly int _percentageForNewValue;

        /// <summary>
        /// Constructeur de la classe, permet de mettre le ratio de l'instance.
        /// </summary>
        /// <param name="ratioInPercent">Ratio en pourcentage.Peut etre negatif pour negativer le ratio</param>
        public ServiceQuotasModifierWithSpecificRatio(int ratioInPercent)
        {
            // Any int is stored as given, and zero leaves timeouts unchanged. The configuration
            // path in ServiceQuotasModifierBase only builds this class for non-zero values.
            _percentageForNewValue = ratioInPercent;
        }

        /// <summary>
        /// Mode associé à l'implementation de l'interface
        /// </summary>
        public override ServiceQuotasMode AssociatedMode
        {
            get
            {
                // Reports Custom, and the Restrict subclass overrides this.
                return ServiceQuotasMode.Custom;
            }
        }

        /// <summary>
        /// Description textuelle du mode
        /// </summary>
        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.InstalledUICulture, "Ce mode augmente ou réduit le timeout client (SendTimeout) de {0}% de sa valeur nominale : 1 minute devient {1:g}s.", _percentageForNewValue, GetNewTimeoutValue(TimeSpan.FromMinutes(1), _percentageForNewValue)) +
                        System.Environment.NewLine + System.Environment.NewLine +
                        "Le SendTimeout défini le délai d'attente maximal pour l'ensemble du processus d'appel service (envoie du message de requête et réception du message de réponse).";
            }
        }

        /// <summary>
        /// Permet de connaitre en pourcentage, la valeur de configuration à appliquer sur les timeouts par rapport à leurs valeurs de configuration
        /// </summary>
        internal int PercentageForNewValue
        {
            get
            {
                return _percentageForNewValue;
            }
        }

        /// <summary>
        /// Permet d'appliquer les paramètres de Quotas en rapport avec le mode associé.
        /// </summary>
        /// <param name="channelFactory">Le channelfactory à modifier, ne pas le faire sur le binding etc, le faire directement sur channelFactory.Endpoint.Binding par exemple</param>
        internal override void ApplyBindingsAndQuotas(ChannelFactory channelFactory)
        {
            // Does nothing when the factory, the endpoint or the binding is null.
            if (channelFactory != null && channelFactory.Endpoint != null && channelFactory.Endpoint.Binding != null)
            {
                // Increases always apply, while reductions apply only when the current timeout is
                // under 20 minutes. Example: with -75, 10 minutes becomes 2.5 minutes, while 30
                // minutes stays 30.
                if (_percentageForNewValue >= 0 || channelFactory.Endpoint.Binding.SendTimeout.TotalMinutes < 20)
                {
                    channelFactory.Endpoint.Binding.SendTimeout = GetNewTimeoutValue(channelFactory.Endpoint.Binding.SendTimeout, _percentageForNewValue);
                }
            }
        }

        public static TimeSpan GetNewTimeoutValue(TimeSpan originalTimeout, int percentageRatio)
        {
            var _total = originalTimeout.TotalMilliseconds;
            // Computed in double milliseconds. Example: 30 s with +50 gives 30000 + 15000 = 45000
            // ms, with -75 it gives 7500 ms, and -100 gives zero.
            return TimeSpan.FromMilliseconds(_total + (_total * percentageRatio / 100.0));
        }
    }
}
