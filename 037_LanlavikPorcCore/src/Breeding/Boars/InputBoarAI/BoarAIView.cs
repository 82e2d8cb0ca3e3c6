namespace Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Rights;

#pragma warning disable CC0022
    /// <summary>
    /// Class BoarAIView.
    /// </summary>
    public class BoarAIView : EntityViewBase<BoarAI>
#pragma warning restore CC0022
    {
        #region membres privés

        /// <summary>
        /// The _search boar
        /// </summary>
        private BoarSearch _searchBoar;

        /// <summary>
        /// The _search boars
        /// </summary>
        private List<BoarSearch> _searchBoars;

        #endregion

        #region Descripteurs de propriétés

        /// <summary>
        /// Descripteur de l'instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BoarAI, BoarAIView> BoarAIViewInstance = new EntityInstanceProperty<BoarAI, BoarAIView>();

        /// <summary>
        /// Descripteur de la propriété Id.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, Guid> IdProperty = new EntityValueProperty<BoarAI, BoarAIView, Guid>("Id");

        /// <summary>
        /// Descripteur de la propriété AdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, string> AdditionalNoProperty = new EntityValueProperty<BoarAI, BoarAIView, string>("AdditionalNo");

        /// <summary>
        /// Descripteur de la propriété OriginNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, string> OriginNoProperty = new EntityValueProperty<BoarAI, BoarAIView, string>("OriginNo");

        /// <summary>
        /// Descripteur de la propriété SpecificNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, string> SpecificNoProperty = new EntityValueProperty<BoarAI, BoarAIView, string>("SpecificNo");

        /// <summary>
        /// Descripteur de la propriété Name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, string> NameProperty = new EntityValueProperty<BoarAI, BoarAIView, string>("Name");

        /// <summary>
        /// Descripteur de la propriété FatherAdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, string> FatherAdditionalNoProperty = new EntityValueProperty<BoarAI, BoarAIView, string>("FatherAdditionalNo");

        /// <summary>
        /// Descripteur de la propriété MotherAdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, string> MotherAdditionalNoProperty = new EntityValueProperty<BoarAI, BoarAIView, string>("MotherAdditionalNo");

        /// <summary>
        /// Descripteur de la propriété BreedId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, Guid?> BreedIdProperty = new EntityValueProperty<BoarAI, BoarAIView, Guid?>("BreedId");

        /// <summary>
        /// Descripteur de la propriété BirthDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, DateTime?> BirthDateProperty = new EntityValueProperty<BoarAI, BoarAIView, DateTime?>("BirthDate");

        /// <summary>
        /// Descripteur de la propriété StartProductionDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, DateTime?> StartProductionDateProperty = new EntityValueProperty<BoarAI, BoarAIView, DateTime?>("StartProductionDate");

        /// <summary>
        /// Descripteur de la propriété EndProductionDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, DateTime?> EndProductionDateProperty = new EntityValueProperty<BoarAI, BoarAIView, DateTime?>("EndProductionDate");

        /// <summary>
        /// Descripteur de la propriété IsUse.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, bool?> IsUseProperty = new EntityValueProperty<BoarAI, BoarAIView, bool?>("IsUse");

        /// <summary>
        /// Descripteur de la propriété IsImported.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, bool?> IsImportedProperty = new EntityValueProperty<BoarAI, BoarAIView, bool?>("IsImported");

        /// <summary>
        /// Descripteur de la propriété IsTattooed.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, bool?> IsTattooedProperty = new EntityValueProperty<BoarAI, BoarAIView, bool?>("IsTattooed");

        /// <summary>
        /// Descripteur de la propriété ExistTattooing.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, bool?> ExistTattooingProperty = new EntityValueProperty<BoarAI, BoarAIView, bool?>("ExistTattooing");

        /// <summary>
        /// Descripteur de la propriété OnlyOneTattooedAndInFarm.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, bool?> OnlyOneTattooedAndInFarmProperty = new EntityValueProperty<BoarAI, BoarAIView, bool?>("OnlyOneTattooedAndInFarm");

        /// <summary>
        /// Descripteur de la propriété TattooingId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, Guid?> TattooingIdProperty = new EntityValueProperty<BoarAI, BoarAIView, Guid?>("TattooingId");

        /// <summary>
        /// Descripteur de la propriété CenterAIThirdId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, Guid?> CenterAIThirdIdProperty = new EntityValueProperty<BoarAI, BoarAIView, Guid?>("CenterAIThirdId");

        /// <summary>
        /// Descripteur de la propriété FarmAIId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarAI, BoarAIView, Guid?> FarmAIIdProperty = new EntityValueProperty<BoarAI, BoarAIView, Guid?>("FarmAIId");

        #endregion

        #region Constructeur

        /// <summary>
        /// Initializes a new instance of the <see cref="BoarAIView" /> class.
        /// </summary>
        public BoarAIView()
        {
        }

        #endregion

        #region propriétés accesseurs

        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        /// <value>The current navigation context.</value>
        private NavigationContext CurrentNavigationContext
        {
            get
            {
                return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        #endregion

        #region Gestion des propriétés

        #region AdditionalNo

        #region AdditionalNoRightType

        /// <summary>
        /// Permet de récupérer les droits sur la propriété AdditionalNo
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public RightType AdditionalNoRightType
        {
            get
            {
                return this.IsAdding || this.IsAdded ?

                    // Mode saisie
                    RightType.ReadWrite :

                    // Mode modification
                    RightType.ReadOnly;
            }
        }
        #endregion

        #endregion

        #region BirthDate

        #region BirthDateRightType

        /// <summary>
        /// Permet de récupérer les droits sur la propriété BirthDate
        /// </summary>
        [DependOn("ExistTattooing")]
        public RightType BirthDateRightType
        {
            get
            {
                return this.ExistTattooing.GetValueOrDefault() ?

                    // En modification il y a déjà une date
                    RightType.ReadOnly :

                    // En saisie on peut saisir une date de naissance
                    RightType.ReadWrite;
            }
        }
        #endregion

        #endregion

        #region BreedId

        #region BreedIdRightType

        /// <summary>
        /// Permet de récupérer les droits sur la propriété BreedId
        /// </summary>
        [DependOn("OnlyOneTattooedAndInFarm")]
        public RightType BreedRightType
        {
            get
            {
                return this.OnlyOneTattooedAndInFarm.GetValueOrDefault() ?

                    // En panneaux on ne peut pas modifier la race
                    RightType.ReadOnly :

                    // On peut modifier la race
                    RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Handles the Initialize event of the LookupThirdFarmAI control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private void LookupThirdFarmAI_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdFarmAIParams> e)
        {
            if (!GuidHelper.IsNullOrEmpty(this.CenterAIThirdId))
            {
                e.Params.ThirdIds = new List<Guid> { this.CenterAIThirdId.Value };
            }
        }

        /// <summary>
        /// Forwards the Initialize event of the LookupThirdFarmAI control to the view that raises it.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void LookupThirdFarmAI_InitializeCurrent(object sender, InitializeLookupModuleEventArgs<ThirdFarmAIParams> e)
        {
            var view = sender as BoarAIView;
            if (view != null)
            {
                view.LookupThirdFarmAI_Initialize(sender, e);
            }
        }

        #endregion

        #endregion

        #region FatherAdditionalNo

        #region FatherAdditionalNoRightType

        /// <summary>
        /// Permet de récupérer les droits sur la propriété FatherAdditionalNo
        /// </summary>
        [DependOn("ExistTattooing")]
        public RightType FatherRightType
        {
            get
            {
                return this.ExistTattooing.GetValueOrDefault() ?

                    // En modification il y a déjà un père
                    RightType.ReadOnly :

                    // Sinon on peut modifier le champ
                    RightType.ReadWrite;
            }
        }
        #endregion

        #endregion

        #region MotherAdditionalNo

        #region MotherAdditionalNoRightType

        /// <summary>
        /// Permet de récupérer les droits sur la propriété MotherAdditionalNo
        /// </summary>
        [DependOn("ExistTattooing")]
        public RightType MotherRightType
        {
            get
            {
                return this.ExistTattooing.GetValueOrDefault() ?

                    // En modification il y a déjà une mère
                    RightType.ReadOnly :

                    // Sinon on peut modifier le champ
                    RightType.ReadWrite;
            }
        }
        #endregion

        #endregion

        #endregion

        #region Gestion des évènements

        /// <summary>
        /// Initializes static members of the <see cref="BoarAIView" /> class.
        /// </summary>
        static BoarAIView()
        {
            // Notification sur saisie uniquement
            POValuePropertyDescriptorHelper.SetInputProperty(AdditionalNoProperty, POPropertyType.AdditionalNo);
            POValuePropertyDescriptorHelper.SetInputProperty(FatherAdditionalNoProperty, POPropertyType.AdditionalNo);
            POValuePropertyDescriptorHelper.SetInputProperty(MotherAdditionalNoProperty, POPropertyType.AdditionalNo);
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
            POValuePropertyDescriptorHelper.SetInputProperty(OriginNoProperty, POPropertyType.OriginNo);
            POValuePropertyDescriptorHelper.SetInputProperty(SpecificNoProperty, POPropertyType.SpecificNo);

            BoarAIViewInstance.SetDefaultValues += BoarAIViewInstance_SetDefaultValues;
            BoarAIViewInstance.Validating += BoarAIViewInstance_Validating;

            AdditionalNoProperty.Changing += AdditionalNoProperty_Changing;
            AdditionalNoProperty.Changed += AdditionalNoProperty_Changed;

            CenterAIThirdIdProperty.Changed += CenterAIThirdIdProperty_Changed;
            FarmAIIdProperty.Changed += FarmAIIdProperty_Changed;

            BirthDateProperty.Changing += BirthDateProperty_Changing;

            StartProductionDateProperty.Changing += StartProductionDateProperty_Changing;

            LookupBreedModule.LookupEvents[BreedIdProperty].Initialize += LookupBreed_Initialize;
            LookupThirdFarmAIModule.LookupEvents[FarmAIIdProperty].Initialize += LookupThirdFarmAI_InitializeCurrent;
        }

        /// <summary>
        /// Handles the Changing event of the StartProductionDateProperty control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void StartProductionDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BoarAI, BoarAIView, DateTime?> e)
        {
            var proposedValue = e.ProposedValue;
            if (proposedValue.HasValue)
            {
                // Si la date en cours de modification est valide
                BusinessResult bResult = new BusinessResult();
                BusinessResult<PreferenceSpecification> prefRes = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();

                // Si la préférence était bien chargé
                if (prefRes.IsSuccess)
                {
                    // Fusion de Resultat
                    bResult.Merge(prefRes);

                    // Verification de la date saisie
                    bResult.Merge(CheckRule.CheckCurrentDate(proposedValue.Value, prefRes.Value.BoarAIStartProductionDateToleranceMax, prefRes.Value.BoarAIStartProductionDateToleranceMaxWarning, null));
                }

                e.EntityView.CheckBusinessResult(bResult);
            }
        }

        /// <summary>
        /// Handles the Changing event of the BirthDateProperty control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void BirthDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BoarAI, BoarAIView, DateTime?> e)
        {
            var proposedValue = e.ProposedValue;
            if (proposedValue.HasValue)
            {
                // Si la date en cours de modification est valide
                BusinessResult bResult = new BusinessResult();
                BusinessResult<PreferenceSpecification> prefRes = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();

                // Si la préférence était bien chargé
                if (prefRes.IsSuccess)
                {
                    // Fusion de Resultat
                    bResult.Merge(prefRes);

                    // Verification de la date saisie
                    bResult.Merge(CheckRule.CheckCurrentDate(proposedValue.Value, prefRes.Value.BirthDateToleranceMax, prefRes.Value.BirthDateToleranceMaxWarning, null));
                }

                e.EntityView.CheckBusinessResult(bResult);
            }
        }

        /// <summary>
        /// Handles the Changed event of the FarmAIIdProperty control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        /// <remarks>SP3-18 : chargement de FarmAI.ThirdId dans la propriété CenterAIThirdId.</remarks>
        private static void FarmAIIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BoarAI, BoarAIView, Guid?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                var farmAIRes = e.EntityView.Module.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadFarmAI(e.EntityView.CurrentNavigationContext.FarmId.Value, e.CurrentValue.Value);
                if (e.EntityView.CheckBusinessResult(farmAIRes) && farmAIRes.Value != null)
                {
                    e.EntityView.CenterAIThirdId = farmAIRes.Value.ThirdId;
                }
            }
        }

        /// <summary>
        /// Handles the Changed event of the CenterAIThirdIdProperty control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        /// <remarks>SP3-18 : réinitialisation de la propriété FarmAIId.</remarks>
        private static void CenterAIThirdIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BoarAI, BoarAIView, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInterface)
            {
                e.EntityView.FarmAIId = null;
            }
        }

        /// <summary>
        /// Handles the Initialize event of the LookupBreed control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void LookupBreed_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
            e.Params.DateOfUse = DateTime.Today;
        }

        /// <summary>
        /// Handles the Validating event of the BoarAIViewInstance control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="EntityInstancePropertyValidatingEventArgs{BoarAI, BoarAIView}"/> instance containing the event data.</param>
        private static void BoarAIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BoarAI, BoarAIView> e)
        {
            var countriesResult = e.EntityView.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
            if (e.EntityView.CheckBusinessResult(countriesResult))
            {
                e.EntityView.CheckBusinessResult(BoarAIRule.CheckBoarAI(e.EntityView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.BreedingPreference.PreferenceInputFarm, BreedingPreferenceContext.DefaultContext.BreedingPreference.PreferenceLimit.BoarFirstCoveringAgeMin, countriesResult.Value, DateTime.Today));
            }
        }

        /// <summary>
        /// Handles the Changing event of the AdditionalNoProperty control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void AdditionalNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BoarAI, BoarAIView, string> e)
        {
            if (!string.IsNullOrEmpty(e.ProposedValue))
            {
                // Declare a BusinessResult
                BusinessResult bResult = new BusinessResult();

                // Recherche d'un verrat tatoué
                BoarSearch searchBoar = null;

                BusinessResult<List<Lanlavik.Progiciel.Data.PostalAddress.Country>> countriesResult = null;
                if (BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    countriesResult = e.EntityView.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
                    bResult.Merge(countriesResult);
                    if (bResult.IsSuccess)
                    {
                        bResult.Merge(BreederRule.CheckAdditionalNo(e.ProposedValue, BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind, countriesResult.Value, DateTime.Today, true, null, null, null, null, true));
                    }
                }

                if (bResult.IsSuccess)
                {
                    Wait.ShowWaitStatus();

                    // Rechechcrche d'un verrat tatoué dans la fiche éleveur pour l'exploitation en cours :
                    var res = Lanlavik.ServiceModel.ServiceProviderHelper<IBoarService>.Instance.SearchBoar(e.EntityView.CurrentNavigationContext.FarmId.Value, e.ProposedValue);
                    bResult.Merge(res);

                    if (bResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(res.Value))
                    {
                        // Affichage d'un message si un verrat a été trouvé dans une fiche éleveur pour une autre exploitation en France
                        if (POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == Lanlavik.Resources.CountryCode.France)
                        {
                            if (res.Value.Count == 1 && !GuidHelper.IsEqual(res.Value[0].FarmId, e.EntityView.CurrentNavigationContext.FarmId) && AreBoarAndTattooDifferent(e.EntityView.UpdatingEntity, res.Value[0], e.EntityView.Module))
                            {
                                // Affichage de la popup : "Ce numéro national correspond à un verrat inscrit dans le suivi tatouages/prélèvements d'une exploitation n°XXXX (code élevage). Confirmez-vous la sélection ?
                                if (DialogBox.Confirm("Core.Breeding.Boars.InputBoarAIForm.ConfirmMessageTattoingOtherFarm") != MessageBoxResult.OK)
                                {
                                    e.CancelValue = true;
                                    return;
                                }
                            }

                            searchBoar = res.Value[0];
                        }
                        else
                        {
                            // Affichage d'un LookupModal
                            e.EntityView._searchBoars = res.Value;

                            LookupHelper lookupHelper = LookupHelper.CreateHelper();
                            lookupHelper.KindId = "BoarAISearchBreederModalLookup";
                            LookupBoarAISearchBreederModule.LookupEvents[lookupHelper].Initialize += e.EntityView.LookupBoarAISearchBreederModule_Initialize;
                            if (lookupHelper.ShowDialog() == Windows.DialogResult.OK && lookupHelper.SelectedKeys.Count == 1)
                            {
                                searchBoar = e.EntityView._searchBoars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, (Guid)lookupHelper.SelectedKeys[0]));
                            }
                        }
                    }
                }

                // Récupération d'un verrat tatoué
                if (bResult.IsSuccess && searchBoar != null)
                {
                    // Creation ou Création de Races et de Mandrins en Lecture Seule des verrats tatoués
                    var breedingBoarResourcesRes = Lanlavik.ServiceModel.ServiceProviderHelper<IBoarService>.Instance.CreateResources(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.FarmGroupKind == FarmGroupType.Husbandry ? null : e.EntityView.CurrentNavigationContext.FarmGroupId, e.EntityView.CurrentNavigationContext.FarmId.Value, searchBoar);
                    bResult.Merge(breedingBoarResourcesRes);
                    if (bResult.IsSuccess)
                    {
                        // Mise à jour de la race tatouée
                        if (searchBoar.BreedId.HasValue
                            && breedingBoarResourcesRes.Value.BreedResources != null
                            && breedingBoarResourcesRes.Value.BreedResources.BreedIds.ContainsKey(searchBoar.BreedId.Value))
                        {
                            searchBoar.BreedId = breedingBoarResourcesRes.Value.BreedResources.BreedIds[searchBoar.BreedId.Value];
                        }

                        // Ajout en catalogue des races créées
                        if (breedingBoarResourcesRes.Value.BreedResources != null &&
                            !EnumerableHelper.IsNullOrEmpty(breedingBoarResourcesRes.Value.BreedResources.CreatedBreeds))
                        {
                            e.EntityView.Module.InstanceFor<Breeding.Lists.BreedDataProvider>(Breeding.Lists.BreedDataProvider.Description).AddToCache(breedingBoarResourcesRes.Value.BreedResources.CreatedBreeds);
                        }
                    }
                }

                if (bResult.IsSuccess && searchBoar != null)
                {
                    e.EntityView._searchBoar = searchBoar;
                }

                e.EntityView.CheckBusinessResult(bResult);
            }
        }

        /// <summary>
        /// Ares the different.
        /// </summary>
        /// <param name="boarAI">The boar ai.</param>
        /// <param name="tattoo">The tattoo.</param>
        /// <param name="module">The module.</param>
        /// <returns>A boolean.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Cadre de saisie : Données", "IN1104:BR is not checked.", Justification = "<Pending>", MessageId = "brBreed")]
        private static bool AreBoarAndTattooDifferent(BoarAI boarAI, BoarSearch tattoo, Lanlavik.ComponentModel.IObjectProvider module)
        {
            bool returnValue = false;

            // Verification de la race
            if (!GuidHelper.IsNullOrEmpty(boarAI.BreedId) && !string.IsNullOrEmpty(tattoo.BreedCode))
            {
                var brBreed = module.InstanceFor<Breeding.Lists.BreedDataProvider>(Breeding.Lists.BreedDataProvider.Description).LoadBreed(boarAI.BreedId.Value);
                if (brBreed.IsSuccess && brBreed.Value != null && !brBreed.Value.Code.Equals(tattoo.BreedCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    returnValue = true;
                }
            }

            // Verification de la date de naissance
            if (boarAI.BirthDate.HasValue)
            {
                if (tattoo.BirthDate.HasValue
                      && !DateHelper.IsEqualTo(boarAI.BirthDate, tattoo.BirthDate, DateComparisonType.DatePart))
                {
                    returnValue = true;
                }
            }

            // Verification du pere tatoué
            if (!string.IsNullOrEmpty(boarAI.FatherAdditionalNo) && !string.IsNullOrEmpty(tattoo.FatherAdditionalNo)
                && !boarAI.FatherAdditionalNo.Equals(tattoo.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
            {
                returnValue = true;
            }

            // Verification de la mère tatoué
            if (!string.IsNullOrEmpty(boarAI.MotherAdditionalNo) && !string.IsNullOrEmpty(tattoo.MotherAdditionalNo)
                && !boarAI.MotherAdditionalNo.Equals(tattoo.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Handles the Initialize event of the LookupBoarAISearchBreederModule control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private void LookupBoarAISearchBreederModule_Initialize(object sender, InitializeLookupModuleEventArgs<BoarAISearchBreederParams> e)
        {
            e.Params.SearchBreeders = this._searchBoars.OrderByDescending(item => item.BirthDate).ToList();
        }

        /// <summary>
        /// Handles the Changed event of the AdditionalNoProperty control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void AdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BoarAI, BoarAIView, string> e)
        {
            if (e.EntityView._searchBoar != null)
            {
                e.EntityView.Id = GuidHelper.IsNullOrEmpty(e.EntityView._searchBoar.BreederId) ? Guid.NewGuid() : e.EntityView._searchBoar.BreederId;
                e.EntityView.Name = e.EntityView._searchBoar.Name;
                e.EntityView.BirthDate = e.EntityView._searchBoar.BirthDate;
                e.EntityView.BreedId = e.EntityView._searchBoar.BreedId;
                e.EntityView.FatherAdditionalNo = e.EntityView._searchBoar.FatherAdditionalNo;
                e.EntityView.MotherAdditionalNo = e.EntityView._searchBoar.MotherAdditionalNo;
                e.EntityView.OriginNo = e.EntityView._searchBoar.OriginNo;
                e.EntityView.SpecificNo = e.EntityView._searchBoar.SpecificNo;
                e.EntityView.IsTattooed = e.EntityView._searchBoar.IsTattooed;
                if (e.EntityView._searchBoar.IsTattooed)
                {
                    e.EntityView.TattooingId = e.EntityView._searchBoar.Id;
                    e.EntityView.OnlyOneTattooedAndInFarm = GuidHelper.IsEqual(e.EntityView._searchBoar.FarmId, e.EntityView.CurrentNavigationContext.FarmId) && (EnumerableHelper.IsNullOrEmpty(e.EntityView._searchBoars) || e.EntityView._searchBoars.Count == 1);
                    e.EntityView.ExistTattooing = GuidHelper.IsEqual(e.EntityView._searchBoar.FarmId, e.EntityView.CurrentNavigationContext.FarmId);
                }
                else
                {
                    e.EntityView.TattooingId = null;
                }

                e.EntityView._searchBoar = null;
            }
        }

        /// <summary>
        /// Handles the SetDefaultValues event of the BoarAIViewInstance control.
        /// </summary>
        /// <param name="sender">Provient de l'objet appelant.</param>
        /// <param name="e">Informations à propos de l'évènement.</param>
        private static void BoarAIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<BoarAI, BoarAIView> e)
        {
            // Assignation de l'Id
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.IsImported = false;
            e.NewEntity.IsUse = false;
        }

        #endregion

        #region Propriétés de l'entité

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the AdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return this.GetValue<string>(AdditionalNoProperty); }
            set { this.SetValue<string>(AdditionalNoProperty, value); }
        }

        /// <summary>
        /// Gets or sets the OriginNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string OriginNo
        {
            get { return this.GetValue<string>(OriginNoProperty); }
            set { this.SetValue<string>(OriginNoProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SpecificNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get { return this.GetValue<string>(SpecificNoProperty); }
            set { this.SetValue<string>(SpecificNoProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return this.GetValue<string>(NameProperty); }
            set { this.SetValue<string>(NameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FatherAdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FatherAdditionalNo
        {
            get { return this.GetValue<string>(FatherAdditionalNoProperty); }
            set { this.SetValue<string>(FatherAdditionalNoProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MotherAdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherAdditionalNo
        {
            get { return this.GetValue<string>(MotherAdditionalNoProperty); }
            set { this.SetValue<string>(MotherAdditionalNoProperty, value); }
        }

        /// <summary>
        /// Gets or sets the BreedId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId
        {
            get { return this.GetValue<Guid?>(BreedIdProperty); }
            set { this.SetValue<Guid?>(BreedIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the BirthDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDate
        {
            get { return this.GetValue<DateTime?>(BirthDateProperty); }
            set { this.SetValue<DateTime?>(BirthDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StartProductionDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? StartProductionDate
        {
            get { return this.GetValue<DateTime?>(StartProductionDateProperty); }
            set { this.SetValue<DateTime?>(StartProductionDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the EndProductionDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EndProductionDate
        {
            get { return this.GetValue<DateTime?>(EndProductionDateProperty); }
            set { this.SetValue<DateTime?>(EndProductionDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsUse.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUse
        {
            get { return this.GetValue<bool?>(IsUseProperty); }
            set { this.SetValue<bool?>(IsUseProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsImported.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsImported
        {
            get { return this.GetValue<bool?>(IsImportedProperty); }
            set { this.SetValue<bool?>(IsImportedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsTattooed.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsTattooed
        {
            get { return this.GetValue<bool?>(IsTattooedProperty); }
            set { this.SetValue<bool?>(IsTattooedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ExistTattooing.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistTattooing
        {
            get { return this.GetValue<bool?>(ExistTattooingProperty); }
            set { this.SetValue<bool?>(ExistTattooingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the OnlyOneTattooedAndInFarm.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? OnlyOneTattooedAndInFarm
        {
            get { return this.GetValue<bool?>(OnlyOneTattooedAndInFarmProperty); }
            set { this.SetValue<bool?>(OnlyOneTattooedAndInFarmProperty, value); }
        }

        /// <summary>
        /// Gets or sets the TattooingId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? TattooingId
        {
            get { return this.GetValue<Guid?>(TattooingIdProperty); }
            set { this.SetValue<Guid?>(TattooingIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CenterAIThirdId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CenterAIThirdId
        {
            get { return this.GetValue<Guid?>(CenterAIThirdIdProperty); }
            set { this.SetValue<Guid?>(CenterAIThirdIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FarmAIId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarmAIId
        {
            get { return this.GetValue<Guid?>(FarmAIIdProperty); }
            set { this.SetValue<Guid?>(FarmAIIdProperty, value); }
        }

        #endregion
    }
}
