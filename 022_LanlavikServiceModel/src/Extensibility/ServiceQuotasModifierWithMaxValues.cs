/*
 * Maximum mode replaces the SendTimeout of each new channel factory's binding with the largest
 * value this code uses, whatever was configured. It leaves all other binding settings as they are
 * and reports a fixed description instead of the enum name.
 */
using System.ServiceModel;

namespace Lanlavik.ServiceModel.Extensibility
{
    /// <summary>
    /// Mode permettant d'appliquer les valeurs maximales des bindings sur le système.
    /// </summary>
    internal class ServiceQuotasModifierWithMaxValues : ServiceQuotasModifierBase
    {
        /// <summary>
        /// Mode associé à l'implementation de l'interface
        /// </summary>
        public override ServiceQuotasMode AssociatedMode
        {
            get
            {
                return ServiceQuotasMode.Maximum;
            }
        }

        /// <summary>
        /// Description textuelle du mode
        /// </summary>
        public override string Description
        {
            get
            {
                return "Ce mode applique la valeur maximale acceptée par WCF sur le timeout client (SendTimeout). " +
                        System.Environment.NewLine + System.Environment.NewLine +
                        "Le SendTimeout défini le délai d'attente maximal pour l'ensemble du processus d'appel service (envoie du message de requête et réception du message de réponse).";
            }
        }

        /// <summary>
        /// Permet d'appliquer les paramètres de Quotas en rapport avec le mode associé.
        /// </summary>
        /// <param name="channelFactory">Le channelfactory à modifier, ne pas le faire sur le binding etc, le faire directement sur channelFactory.Endpoint.Binding par exemple</param>
        internal override void ApplyBindingsAndQuotas(ChannelFactory channelFactory)
        {
            // int.MaxValue milliseconds is about 24.8 days. The factory, its endpoint and its
            // binding must be non-null here, because this override dereferences them without
            // checking.
            channelFactory.Endpoint.Binding.SendTimeout = System.TimeSpan.FromMilliseconds(int.MaxValue);
        }
    }
}
