using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Preferences.InputAverageValue;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    ///   Module for the input of the breeding average values
    /// </summary>
    public class InputPreferenceAverageValueModule : POInputItemModule<PreferenceAverageValue, PreferenceAverageValueView>
    {
        /// <summary>
        ///   Default constructor. Sets the module context to the current user module
        /// </summary>
        public InputPreferenceAverageValueModule()
            : base(new UIModuleOption[] { POModuleOptions.EnableNavigation })
        {
            ((UIModuleManager)this.Manager).SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

            // Handlers are attached before MoveCurrentToFirst so the first load reaches
            // Manager_FirstExecuted.
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);

            // Charger les valeurs des paramètres d'élevage
            Manager.MoveCurrentToFirst();
        }

        #region Events handler

        /// <summary>
        ///   Occurs when the First command is executed.
        /// </summary>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // On récupère les valeurs moyennes définies
            BusinessResult<PreferenceAverageValue> result = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceAverageValue(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);
            // On a failed load the entity is cleared, so the form shows nothing rather than values
            // from another production unit.
            if (this.CheckBusinessResult(result))
            {
                CurrentEntity = result.Value;
            }
            else
            {
                CurrentEntity = null;
            }
        }

        /// <summary>
        /// Traitement lors d'un enregistrement des valeurs moyennes
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Enregistrement des valeurs moyennes
            BusinessResult result = ServiceProviderHelper<IPreferenceService>.Instance.UpdatePreferenceAverageValue(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, this.CurrentEntity);
            // Cache and shared context are refreshed only when the save succeeded; on failure both
            // keep their previous state.
            if (this.CheckBusinessResult(result))
            {
                // Vidage du cache des bandes
                InstanceFor<BatchDataProvider>(BatchDataProvider.Description).Clear(CurrentNavigationContext.ProductionUnitId.Value);

                // Remet à jour le contexte avec les paramètres qui viennent d'être enregistrés
                BreedingPreferenceContext context = UIContextBase<BreedingPreferenceContext>.DefaultContext.Clone();
                // The default context is cloned and changed, then submitted as a whole, so the
                // shared instance is never edited in place.
                context.SetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value, this.CurrentEntity);
                // TryChange publishes the updated averages to other screens;
                // ProductionUnitId.Value throws if no unit is selected.
                UIContextBase<BreedingPreferenceContext>.TryChange(context);
            }
        }

        #endregion
    }
}
