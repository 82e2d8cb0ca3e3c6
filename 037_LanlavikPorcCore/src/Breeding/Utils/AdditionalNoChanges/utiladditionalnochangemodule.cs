using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges.UtilAdditionalNoChange;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    /// <summary>
    /// Classe de module de UtilAdditionalNoChangeForm que permet de modéliser l'atelier UtilAdditionalNoChangeForm
    /// </summary>
    public class UtilAdditionalNoChangeModule : POItemModule<UIAdditionalNoChange, Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges.UtilAdditionalNoChange.UIAdditionalNoChangeView> 
    {
        /// <summary>
        /// coche l'appel depuis l'atelier de saisie de fiche truie
        /// </summary>
        public bool InputSowSheetCall { get; set; }

        /// <summary>
        /// Context de navigation du module
        /// </summary>
        public Lanlavik.Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext
        {
            get
            {
                return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        /// <summary>
        /// navigation manager
        /// </summary>
        private NavigationManager _navigationManager;
        /// <summary>
        /// Gestionnaire de navigation du module
        /// </summary>
        public NavigationManager NavigationManager
        {
            get
            {
                return this._navigationManager;
            }

            private set
            {
                this._navigationManager = value;
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public UtilAdditionalNoChangeModule()
        {
            this.Manager.SaveExecuted += Manager_SaveExecuted;
        }

        /// <summary>
        /// Operations à executer lors de l'initialisation du module
        /// </summary>
        public override void OnInitialized()
        {
            this.NavigationManager = new NavigationManager();
            this.NavigationManager.ProductionUnitId = CurrentNavigationContext.ProductionUnitId;
            // Unit switching is editable only when the user has more than one breeding unit;
            // otherwise the selector is just shown.
            this.NavigationManager.NavigationRightType = CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Edit : RightType.Readable;
            this.NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;

            // Handler is attached before MoveCurrentToFirst so the blank entity is created by this
            // first move.
            this.Manager.FirstExecuted += Manager_FirstExecuted;
            this.Manager.MoveCurrentToFirst();
        }

        /// <summary>
        /// Sur le changement de l'exploitation courante 
        /// </summary>
        /// <param name="sender">Objet emetteur de l'event</param>
        /// <param name="e">Donnée du changement</param>
        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            //Modification du contexte de navigation
            CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;
            // The context is pushed back so other screens sharing the global navigation follow the
            // unit chosen here.
            this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(CurrentNavigationContext);

            // When opened from the sow record, the preselected animal is kept; otherwise a unit
            // change clears the register number and both additional numbers, because they belong
            // to the previous unit.
            if (!InputSowSheetCall)
            {
                // BeginEdit opens an edit on the current item before the three fields are cleared.
                this.CurrentItem.BeginEdit();
                this.CurrentItem.RegisterNo = "";
                this.CurrentItem.AdditionalNoSource = "";
                this.CurrentItem.AdditionalNoTarget = "";
            }
        }

        /// <summary>
        /// l'appel depuis le module de la saisie de fiche truie initialise le breeder
        /// </summary>
        /// <param name="breeder">UIAdditionalNoChange</param>
        /// <exception cref="ArgumentNullException">breeder null</exception>
        public void InitBreeder(UIAdditionalNoChange breeder)
        {
            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }
            // Set before the move so that a unit change raised while positioning does not blank
            // the fields of the animal passed in.
            InputSowSheetCall = true;
            this.Manager.MoveCurrentTo(breeder);

            // ProductionUnitId must have a value here or Value throws; the lookup is by unit and
            // register number.
            var breederResult = ServiceProviderHelper<Lanlavik.Porc.Core.Breeding.IBreederService>.Instance.LoadBreederRegisterNo(breeder.ProductionUnitId.Value, breeder.RegisterNo);
            if (breederResult.IsSuccess && breederResult.Value != null)
            {
                // Written without opening an edit, so the source number shown is not tracked as a
                // user change.
                this.CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges.UtilAdditionalNoChange.UIAdditionalNoChangeView.AdditionalNoSourceProperty, breederResult.Value.AdditionalNo);
                this.CurrentItem.SourceBreeder = breederResult.Value;
                // When the lookup fails or finds nothing, the item stays as passed and the
                // navigation rights are left unchanged.
                this.CurrentItem.IsPresent = true;
                // Once an animal is preselected, the unit selector drops from Edit to Read when
                // several breeding units exist, so the user cannot move the animal's context to
                // another unit.
                this.NavigationManager.NavigationRightType = CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Read : RightType.Readable;
                this.NavigationManager.ProductionUnitId = breeder.ProductionUnitId;
            }
        }

        /// <summary>
        /// recherche lorsque le controle est renseigné.
        /// </summary>
        [DependOn("CurrentItem.RegisterNo")]
        public bool AdditionalNoSourceRightType
        {
            // Source number is searchable once a register number is entered, or always when the
            // animal came from the sow record.
            get { return !string.IsNullOrWhiteSpace(this.CurrentItem.RegisterNo) || InputSowSheetCall; }
        }
        /// <summary>
        /// recherche lorsque additionalNoSource et le champs n° N est vide
        /// </summary>
        [DependOn("CurrentItem.RegisterNo")]
        [DependOn("CurrentItem.AdditionalNoSource")]
        public bool AdditionalNoTargetRightType
        {
            // Target field is enabled only while both the register number and the source number
            // are empty or whitespace.
            get { return string.IsNullOrWhiteSpace(this.CurrentItem.RegisterNo) && string.IsNullOrWhiteSpace(this.CurrentItem.AdditionalNoSource); }
        }

        /// <summary>
        /// Préférence de saisie N°chez.
        /// </summary>
        public static bool PreferenceInputAdditionalNo
        {
            get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo; }
        }

        /// <summary>
        /// numero chez max length Access or SQL
        /// </summary>
        public static int AdditionalNoMaxLength
        {
            get
            {
                // Maximum length follows the identification kind set in the farm input
                // preferences.
                return POValuePropertyDescriptorHelper.GetAdditionalNoMaxLength(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind);
            }
        }

        #region evenements et traitement

        /// <summary>
        /// Traitement à la première navigation du module
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement.</param>
        /// <param name="e">Les informations liées à l'évènement</param>
        private void Manager_FirstExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            this.CurrentEntity = new UIAdditionalNoChange();
        }

        /// <summary>
        /// Evenement de sauvegarde de la vue
        /// </summary>
        /// <param name="sender">Source de l'event</param>
        /// <param name="e">Evenement de la vue</param>
        void Manager_SaveExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            // Uses the navigation context's farm and unit, which must both have values, and
            // SourceBreeder, which is set only by InitBreeder in this class; saving without them
            // throws.
            CheckBusinessResult(ServiceProviderHelper<IAdditionalNoChangeService>.Instance.UpdateBreederAdditionalNo(CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value, this.CurrentItem.SourceBreeder.Id, this.CurrentItem.AdditionalNoTarget));
        }

        #endregion
    }
}
