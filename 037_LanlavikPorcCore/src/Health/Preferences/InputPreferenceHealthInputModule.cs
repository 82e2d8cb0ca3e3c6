/*
 * Edits the health preferences of the production unit chosen in navigation. The first navigation
 * step loads that unit's entry from the shared health context. Saving sends the entry to the
 * preference service and, on success, swaps an updated copy of the context in. Both handlers read
 * CurrentNavigationContext.ProductionUnitId.Value, so a production unit must be selected.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;

namespace Lanlavik.Porc.Core.Health.Preferences
{
    /// <summary>
    /// Module de gestion des préférences de la saisie santé.
    /// </summary>
    public class InputPreferenceHealthInputModule : POInputItemModule<PreferenceHealthProductionUnit, InputPreferenceHealthInput.PreferenceHealthProductionUnitView>
    {
        #region Constructeur
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputPreferenceHealthInputModule()
            : base(POModuleOptions.EnableNavigation)
        {
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            // Handlers are attached before this call, so a FirstExecuted raised by it already
            // loads the entity.
            Manager.MoveCurrentToFirst();
        }
        #endregion

        #region Methode(s) privée(s)
        private void Manager_FirstExecuted(Object sender, ExecutedEventArgs e)
        {
            // Gets null when the context holds no entry for this unit.
            CurrentEntity = PreferenceHealthContext.DefaultContext.GetPreferenceHealthProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
        }

        private void Manager_SaveExecuted(Object sender, ExecutedEventArgs e)
        {
            // Appel du service.
            BusinessResult result = ServiceModel.ServiceProviderHelper<IPreferenceService>.Instance.UpdatePreferenceHealthProductionUnit(UserContext.Current.Specification.Id,
                                                                                                                                        CurrentNavigationContext.ProductionUnitId.Value,
                                                                                                                                        CurrentEntity);

            // Mise à jour du context.
            if (result.IsSuccess)
            {
                // The default context is cloned and changed, then installed with TryChange, rather
                // than edited in place.
                PreferenceHealthContext context = PreferenceHealthContext.DefaultContext.Clone();
                context.SetPreferenceHealthProductionUnit(CurrentNavigationContext.ProductionUnitId.Value, CurrentEntity);
                PreferenceHealthContext.TryChange(context);
            }

            // Runs on success and failure alike, so a failed save is reported while the context
            // stays unchanged.
            CheckBusinessResult(result);
        }
        #endregion
    }
}
