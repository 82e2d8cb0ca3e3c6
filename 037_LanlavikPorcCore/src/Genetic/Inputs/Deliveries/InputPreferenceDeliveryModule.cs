using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Module de saisie des préférences des bons de livraison
    /// </summary>
    public class InputPreferenceDeliveryModule : POItemModule<PreferenceDelivery, InputPreferenceDelivery.PreferenceDeliveryView>
    {
        /// <summary>
        /// Instancier le module au démarrage
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // The save handler is hooked before the preferences are loaded, so a save always
            // writes back to the service under the current user's id.
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

            BusinessResult<PreferenceDelivery> result = ServiceProviderHelper<IDeliveryService>.Instance.LoadPreferenceDelivery(NavigationDataProvider.GlobalNavigationContext.POContext.UserId);

            // When the load fails, the manager is not moved, so the screen keeps whatever entity
            // the base initialisation set up.
            if (this.CheckBusinessResult(result))
            {
                this.Manager.MoveCurrentTo(result.Value);
            }
        }

        /// <summary>
        /// Enregistrer les préférences du bon de livraison
        /// </summary>
        /// <param name="sender">Expéditeur de l'événement</param>
        /// <param name="e">Arguments de l'événement</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The entity being edited is saved under the current user's id; a failed result is
            // only reported, not retried.
            BusinessResult result = ServiceProviderHelper<IDeliveryService>.Instance.SavePreferenceDelivery(
                NavigationDataProvider.GlobalNavigationContext.POContext.UserId,
                this.CurrentEntity);

            this.CheckBusinessResult(result);
        }
    }
}
