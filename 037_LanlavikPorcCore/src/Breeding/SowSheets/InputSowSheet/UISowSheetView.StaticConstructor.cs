using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Entité Fiche truie
    /// </summary>
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        #region Constructors

        /// <summary>
        /// Runs once per type, so the handlers are attached for every sheet view rather than per
        /// instance; the partial class holds the handler bodies.
        /// </summary>
        static UISowSheetView()
        {
            UISowSheetViewInstance.Initialized += SowSheetViewInstance_Initialized;
            ((UpdatablePropertyDescriptor<UISowSheet, UISowSheetView, int>)CurrentParityProperty).Changed += CurrentParityProperty_Changed;
            ((UpdatablePropertyDescriptor<UISowSheet, UISowSheetView, int>)CurrentParityProperty).Changing += CurrentParityProperty_Changing;
            // Binds the initialisation handler to the exit-nature lookup only, keyed by
            // OutputNatureProperty in the shared LookupEvents table.
            UILookupModuleBase<LookupBreedingEventNatureModule, EnumEntity<BreedingEventNature>, EnumView<BreedingEventNature>, BreedingEventNature, BreedingEventNatureParams, EntityViewBase<BreedingEventNatureParams>>.LookupEvents[OutputNatureProperty].Initialize += BreedingEventNature_Initialize;
        }

        #endregion

        #region Property access

        /// <summary>
        /// Obtient le droit d'accès à la propriété BirthDateRightType
        /// </summary>
        public RightType BirthDateRightType
        {
            get
            {
                // Defaults to adding, kept when birth-date input is enabled and no tattooing
                // exists.
                RightType rightType = RightType.Adding;
                if (!PreferenceInput.IsInputBirthDate)
                {
                    // Input preference off wins over tattooing: no access at all.
                    rightType = RightType.None;
                }
                else
                {
                    // Compared to true so a null value also keeps the adding right.
                    if (FarmIdentity.ExistTattooing == true)
                    {
                        rightType = RightType.ReadOnly;
                    }
                }
                return rightType;
            }
        }

        #endregion

        #region Dependent properties

        /// <summary>
        /// Obtient le contexte de le navigation courante
        /// </summary>
        public Company.Navigations.NavigationContext CurrentNavigationContext
        {
            // Resolved on every read through the module, so the context is never cached here.
            get { return ((IObjectProvider)Module).InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        #endregion
    }
}
