using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Localizations;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
    /// <summary>
    /// Cette classe constitue le module d'affichage du filtre de résultats élevage par localisation
    /// </summary>
    public class FilterLocalizationFollowUpModule : POFilterBreedingNavigationModule<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, LocalizationNavigationManager>
    {
        /// <summary>
        /// Description
        /// </summary>
        public static new readonly ObjectDescription<FilterLocalizationFollowUpModule> Description = new ObjectDescription<FilterLocalizationFollowUpModule>(ObjectScope.Session);

        /// <summary>
        /// Méthode appelée après que toutes les propriétés de l'objet soient affectées : que ce soit par la méthode Launch du module (lors de l'appel par TopLevel) 
        /// ou par le remplissage des propriétés du module créé (création en fille)
        /// </summary>
        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);

            // Attached after base initialization. Each call to Initialize adds one more handler.
            this.NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
        }

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            ((OwnedEditableObjectBase)this.CurrentItem).BeginEdit();
            // BeginEdit comes first so the production unit change happens inside an edit on the
            // current filter item. Value throws if the event has no production unit.
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
        }

        protected override void OnClearFilters()
        {
            // The navigation takes the entity's production unit as it is before the base clear, so
            // both show the same unit.
            this.NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;

            base.OnClearFilters();
        }
    }
}
