/*
 * None mode: registering this modifier leaves every channel factory's binding exactly as
 * configured, because its ApplyBindingsAndQuotas does nothing. It differs from having no modifier
 * only in that it is an actual registered instance.
 */
using System.ServiceModel;

namespace Lanlavik.ServiceModel.Extensibility
{
    /// <summary>
    /// Mode permettant de ne pas changer les valeurs de bindings ou de quotas issue de la configuration
    /// </summary>
    internal class ServiceQuotasDummyModifierForNoneMode : ServiceQuotasModifierBase
    {
        /// <summary>
        /// Mode associé à l'implementation de l'interface
        /// </summary>
        public override ServiceQuotasMode AssociatedMode
        {
            get
            {
                // Reports None, which is the same value CurrentMode gives when no modifier is
                // installed.
                return ServiceQuotasMode.None;
            }
        }

        /// <summary>
        /// Description textuelle du mode
        /// </summary>
        public override string Description
        {
            get
            {
                return "Aucune surcharge, seule la configuration est appliquée.";
            }
        }

        /// <summary>
        /// Permet d'appliquer les paramètres de Quotas en rapport avec le mode associé.
        /// </summary>
        /// <param name="channelFactory">Le channelfactory à modifier, ne pas le faire sur le binding etc, le faire directement sur channelFactory.Endpoint.Binding par exemple</param>
        internal override void ApplyBindingsAndQuotas(ChannelFactory channelFactory)
        {
            //Ne rien changer par rapport aux valeurs de configurations
        }
    }
}
