/*
 * Saves the current balance preference when the manager runs its save: the entity and the current
 * farm group are sent to the livestock inventory service, and the service's reply is passed to
 * CheckBusinessResult.
 */
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using PreferenceLivestockInventoryView=Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.PreferenceLivestockInventoryView;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Module de présentation pour l'écran de saisie préférence de bilan
    /// </summary>
    public class InputPreferenceLivestockInventoryModule:POInputItemModule<PreferenceLivestockInventory, PreferenceLivestockInventoryView>
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputPreferenceLivestockInventoryModule()
        {
            // Subscribed once per module instance, so each save the manager executes calls the
            // handler below.
            Manager.SaveExecuted += Manager_SaveExecuted;
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The farm group is read from the navigation context at save time rather than at
            // construction.
            CheckBusinessResult(ServiceProviderHelper<ILivestockInventoryService>.Instance.SaveLivestockInventoryPreference(
                CurrentNavigationContext.FarmGroupId.Value, CurrentEntity));
        }
        #endregion
    }
}
