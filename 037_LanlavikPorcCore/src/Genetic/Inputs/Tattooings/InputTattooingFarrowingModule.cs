/*
 * Manages a grid for entering tattoo data on litters of the current production unit, either as a
 * filtered list or as one litter opened from a breeding event. Load pages the tattooing service
 * once a filter value is set, caches litters and sows, completes tattoo remarks and sets missing
 * tattoo counts to 0 according to the cross breed. Picking a breeding event on a row copies the
 * stored litter into it, reruns the breed checks and, in list mode, may save at once. Column
 * rights are recomputed from breeding preferences, cross breeds and the current row. The _isLoaded
 * state, active while a row is being filled, makes Add, Update and validation skip the service
 * write and the rule checks, and after a successful write Add, Update and Delete refresh the other
 * rows' last tattoo number and the litter cache.
 */
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Common.Modules;
using System.Collections;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// The generic arguments tie the module to TattooingFarrowing entities shown through
    /// TattooingFarrowingView rows. Members such as CurrentItems, CurrentEntities, Manager, States
    /// and IsSingleAddMode are used below without being declared here, and the Load, Add, Update
    /// and Delete overrides plug into the base list module's save, load and delete flow.
    /// </summary>
    public class InputTattooingFarrowingModule : POInputListModule<TattooingFarrowing, TattooingFarrowingView>
    {
        /// <summary>
        /// Description du module.
        /// </summary>
        public static readonly UIModuleDescription<InputTattooingFarrowingModule> InputTattooingFarrowingModuleDescription =
            new UIModuleDescription<InputTattooingFarrowingModule>(ObjectScope.Module, new UIModuleOption[] { POModuleOptions.SingleAddMode, POModuleOptions.CannotAdd });

        /// <summary>
        /// Etat actif pendant le chargement d'une portée.
        /// </summary>
        private static readonly State _isLoaded = new State("IsLoaded");

        #region Constructeur
        /// Constructeur
        public InputTattooingFarrowingModule()
            : this(POModuleOptions.EnableNavigation, UIListModuleOptions.ItemSaveMode) { }

        /// <summary>
        /// Constructeur avec options du module.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public InputTattooingFarrowingModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions) { }

        /// <summary>
        /// Constructeur statique.
        /// </summary>
        static InputTattooingFarrowingModule()
        {
            // Hooks the context property once for the whole type, so
            // BreedingPreferenceContextProperty_Changed runs for every instance whose value
            // changes. C# runs static field initialisers before the static constructor body, so
            // _breedingPreferenceContextProperty already exists when this line subscribes to it.
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
        }
        #endregion

        #region ColonnesSelectionnables

        /// <summary>
        /// Modes de sélection des lignes du datagrid.
        /// </summary>
        public Microsoft.Windows.Controls.DataGridSelectionMode SelectionMode { get { return IsSingleAddMode ? Microsoft.Windows.Controls.DataGridSelectionMode.Single : Microsoft.Windows.Controls.DataGridSelectionMode.Extended; } }
        #endregion

        #region Initialisation

        /// <summary>
        /// Abonnements aux événements du module.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialisation runs before any subscription below, because those subscriptions
            // reach FilterModule, the lookup modules and CurrentItems through inherited members.
            base.OnInitialized();

            // Both filter handlers first save pending edits through the manager. They reload or
            // empty the list only when that save succeeds, so a filter change does not drop
            // unsaved rows.
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;

            // The sums must be registered here, before any load, because AfterLoad only asks
            // DataTotal to compute the sums that already exist.
            InitDataTotal();

            // Both lookups are keyed by the BreedingEventId property. The sow lookup receives the
            // unit and the breeding event ids already in the list, and the parity lookup receives
            // the current sow and the parities already used for it.
            LookupTattooingSowModule.LookupEvents[TattooingFarrowingView.BreedingEventIdProperty].Initialize += LookupTattooingSowModule_Initialize;
            LookupTattooingSowParityModule.LookupEvents[TattooingFarrowingView.BreedingEventIdProperty].Initialize += LookupTattooingSowParityModule_Initialize;

            // Changing checks a proposed breeding event before it is taken. Changed then fills the
            // row from the stored litter, reruns the checks with breed tests and may save.
            TattooingFarrowingView.BreedingEventIdProperty.Changing += BreedingEventIdProperty_Changing;
            TattooingFarrowingView.BreedingEventIdProperty.Changed += BreedingEventIdProperty_Changed;

            // In list mode each row is validated through the Validating event. In single add mode
            // BeforeSaveExecuted calls TattooingFarrowingValidation itself, so each mode uses
            // exactly one of the two paths.
            if (!IsSingleAddMode)
            {
                TattooingFarrowingView.TattooingFarrowingViewInstance.Validating += TattooingFarrowingViewInstance_Validating;
            }

            // A piglet mortality created from a tattoo row is written back onto that row by
            // InputTattooingFarrowingModule_Notified.
            this.InstanceFor(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription).Notified += InputTattooingFarrowingModule_Notified;
        }
        #endregion

        #region Module de filtre

        /// <summary>
        /// Module associé au filtre de portées
        /// </summary>
        public FilterPeriodTattooingModule FilterModule
        {
            // Resolved through InstanceFor on every read instead of being stored. Load reads its
            // CurrentItem for the empty-filter test and sends its CurrentEntity to the service as
            // the filter.
            get { return this.InstanceFor(FilterPeriodTattooingModule.Description); }
        }

        /// <summary>
        /// Traitement réalisé lors de l'exécution de la commande 'Appliquer' du filtre.
        /// </summary>
        /// <param name="sender">Module associé au filtre de portées.</param>
        /// <param name="e">Evénement associé</param>
        void FilterModule_ApplyFilters(object sender, EventArgs e)
        {
            //Appel de load des entities si les filtres ont changés
            if (Manager.SaveExecutedDefault(this))
                this.Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// Traitement réalisé lors de l'exécution de la commande 'Effacer' du filtre.
        /// </summary>
        /// <param name="sender">Module associé au filtre de portées.</param>
        /// <param name="e">Evénement associé</param>
        void FilterModule_ClearFilters(object sender, EventArgs e)
        {
            //Vidage de la liste après sauvegarde
            if (Manager.SaveExecutedDefault(this))
            {
                // Only reached when the save succeeded. An empty list replaces the rows locally
                // without calling the tattooing service, which matches what Load returns when no
                // filter value is set.
                List<TattooingFarrowing> itemList = new List<TattooingFarrowing>();
                this.CurrentEntities.LoadFrom(itemList);
            }
        }

        //Changement du contexte de navigation
        protected override void OnNavigationContextChanged()
        {
            //Effacer le filtre
            FilterModule.ClearFiltersCommand.Execute(null);

            //Vidage du cache des truies
            this.InstanceFor(TattooingSowDataProvider.Description).Clear();

        }
        #endregion

        #region Données d'affichages

        /// <summary>
        /// Contexte des préférences d'élevage.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                RaisePropertyChanged("BreedingPreferenceContext");
                // Flipping the flag, rather than setting it to true, makes every assignment a real
                // value change. As a result each property marked
                // DependOn("BreedingPreferenceContextChanged") is recomputed, even when the
                // context is assigned twice in a row.
                this.BreedingPreferenceContextChanged = !this.BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// PropertyDescription <see cref="BreedingPreferenceContext"/>
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<TattooingFarrowing>, InputTattooingFarrowingModule, BreedingPreferenceContext>
            _breedingPreferenceContextProperty = new UIContextValueProperty<ListOfEntities<TattooingFarrowing>, InputTattooingFarrowingModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Runs for whichever module's context value changed. It puts
        /// BreedingPreferenceContext.DefaultContext into that module through the public setter,
        /// which raises PropertyChanged and flips BreedingPreferenceContextChanged again.
        /// </summary>
        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<TattooingFarrowing>, InputTattooingFarrowingModule, BreedingPreferenceContext> e)
        {
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        /// <summary>
        /// Protocole de paramétrage pour l'utilisateur sur l'entrée commune.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Nullable.Value throws InvalidOperationException when the navigation context has
                // no production unit. This preference, and the batches and averages preferences
                // below, therefore need a unit set; each is looked up per unit on every read.
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Protocole de paramétrage pour l'utilisateur sur la gestion des lots.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                // Same per-unit lookup as PreferenceInputProductionUnit. BatchRightType reads
                // BatchesManagementMode from it.
                return BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Protocole de paramétrage pour l'utilisateur sur les moyennes.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                return BreedingPreferenceContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }


        /// <summary>
        /// Gets or sets BreedingPreferenceContextChanged
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // The stored value has no meaning of its own; only its changes matter. The setter of
            // BreedingPreferenceContext toggles it to refresh dependent rights.
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// PropertyDescription <see cref="BreedingPreferenceContextChanged"/>
        /// </summary>
        public static readonly ViewBase<ListOfEntities<TattooingFarrowing>>.ViewValueProperty<InputTattooingFarrowingModule, bool>
            BreedingPreferenceContextChangedProperty = new ViewBase<ListOfEntities<TattooingFarrowing>>.ViewValueProperty<InputTattooingFarrowingModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Protocole de paramétrage pour l'utilisateur sur les seuils de valeur.
        /// </summary>
        public static PreferenceLimit PreferenceLimit
        {
            get
            {
                // Because this is static, it reads the default context's limits, never the
                // module's own BreedingPreferenceContext. TattooingFarrowingValidation takes the
                // teat-number minimum and maximum from here.
                return BreedingPreferenceContext.DefaultContext.PreferenceLimit;
            }
        }

        /// <summary>
        /// Protocole de paramétrage pour l'utilisateur sur l'entrée commune relative à l'élevage.
        /// </summary>
        public PreferenceInputFarm PreferenceInputFarm
        {
            get
            {
                // Also read from the default context. TattooingFarrowingValidation passes its
                // IdentificationKind to the rule check.
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "Tatouages Femelles" et "Tatouages Mâles" de la liste des fiches agreg' truie
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType UpdatedListsRightType
        {
            get
            {
                // Disabled when no unit preference has IsTattooingWithoutCrossBreed set to false,
                // and an empty preference collection counts as that case. For example, if units A
                // and B both tattoo without cross breed, Any finds nothing and the columns are
                // Disabled; if B manages cross breeds, they are Enabled.
                if (!BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits.Any(item => !item.Value.IsTattooingWithoutCrossBreed))
                {
                    return RightType.Disabled;
                }
                return RightType.Enabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "Supplément N°" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoRightType
        {
            get
            {
                // Unlike SpecificNoRightType, this reads the module's own context rather than
                // DefaultContext. In single add mode the column is Disabled whatever the
                // preference says.
                return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo && !IsSingleAddMode ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N°Spécifique" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoRightType
        {
            get
            {
                // The && binds tighter than ?:, so the preference and the list-mode test together
                // choose between Visible and Disabled.
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo && !IsSingleAddMode ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "Origine portée" de la liste des fiches entrée commune
        /// </summary>
        /// <value>
        /// Right.Visible : si onglet entrée commune agrégée
        /// Right.Disabled : sinon
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType IsSingleRightType
        {
            get
            {
                return IsSingleAddMode ? RightType.Disabled : RightType.Visible;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "Lot" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchRightType
        {
            get
            {
                // Shown in list mode when the unit manages batches in any mode other than None.
                // Reading PreferenceBatchesManagement needs a production unit in the navigation
                // context.
                return !IsSingleAddMode && PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N.Nés Totaux" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType TotalBornRightType
        {
            get
            {
                // Same pattern as the other count columns below: Disabled on the single-litter
                // form, otherwise Visible only when the unit's entry preference asks for this
                // count.
                return !IsSingleAddMode && PreferenceInputProductionUnit.IsInputTotalBorn ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N.Mort-Nés" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType StillbornRightType
        {
            get
            {
                return !IsSingleAddMode && PreferenceInputProductionUnit.IsInputStillborn ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N.Momifiés" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType MummifiedRightType
        {
            get
            {
                return !IsSingleAddMode && PreferenceInputProductionUnit.IsInputMummified ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N.Mâles" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType MaleLivebornRightType
        {
            get
            {
                return !IsSingleAddMode && PreferenceInputProductionUnit.IsInputMaleLiveborn ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N.Femelles" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType FemaleLivebornRightType
        {
            get
            {
                return !IsSingleAddMode && PreferenceInputProductionUnit.IsInputFemaleLiveborn ? RightType.Visible : RightType.Disabled;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N.Conservés" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType KeptRightType
        {
            get
            {
                return !IsSingleAddMode && PreferenceInputProductionUnit.IsInputKept ? RightType.Visible : RightType.Disabled;
            }
        }


        /// <summary>
        /// Type de Droit de la colonne "N°Tatouages Femelles" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreedingEventId")]
        public RightType FemalesTattooingNumberRightType
        {
            get
            {
                RightType result = RightType.Disabled;
                // Loads the unit's cross breeds, passing false as the second argument, every time
                // this right is read. A failed load leaves the right Disabled, because both
                // branches below test IsSuccess.
                BusinessResult<IEnumerable<CrossBreed>> brCrossBreeds = this.InstanceFor(CrossBreedDataProvider.Description).LoadCrossBreeds(this.CurrentNavigationContext.ProductionUnitId.Value, false);

                // Enabled when cross breeds are not managed, when the unit has none, or when at
                // least one cross breed tattoos females. For example, two cross breeds where
                // neither has FemalesTattooing fall through to the row scan below.
                if (brCrossBreeds.IsSuccess
                    && (PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed
                        || brCrossBreeds.Value.IsNullOrEmpty()
                        || brCrossBreeds.Value.Any(item => item.FemalesTattooing)))
                {
                    result = RightType.Enabled;
                }
                else  if (brCrossBreeds.IsSuccess)
                {
                    // Otherwise the column stays open only if some row with a cross breed already
                    // holds a female number, so a number entered earlier stays editable. One such
                    // row is enough, which is why the loop breaks.
                    foreach (TattooingFarrowingView view in CurrentItems)
                    {
                        if (view.CrossBreed != null)
                        {
                            if (view.FemalesTattooingNumber != null)
                            {
                                result = RightType.Enabled;
                                break;
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Type de Droit des colonnes "Tatouages Femelles" de la liste des fiches entrée commune
        /// </summary>
        /// <value>
        /// Right.Enabled : si nombre tatouage femelle saisi, fiche sans croisement ou croisement comprenant tatouage femelle
        /// Right.Visible : si race fille ou portée non renseignée
        /// Right.Disabled : sinon
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreedingEventId")]
        [DependOn("CurrentItems.CurrentItem.ChildBreedId")]
        [DependOn("CurrentItems.CurrentItem.FemalesTattooingNumber")]
        public RightType FemalesTattooingRightType
        {
            get
            {
                RightType result = RightType.Disabled;

                // Starts Disabled. A cell qualifies when the number column is open, when the row's
                // cross breed tattoos females, or when the row already holds a count above zero.
                // CurrentItems.CurrentItem is read without a null test, so a current row is
                // required.
                if (FemalesTattooingNumberRightType != RightType.Disabled
                    || (CurrentItems.CurrentItem.CrossBreed != null && CurrentItems.CurrentItem.CrossBreed.FemalesTattooing)
                    || (CurrentItems.CurrentItem.FemalesTattooingNumber.GetValueOrDefault() > 0))
                {
                    // Within those cases, Enabled needs a positive count, no cross breed, or a
                    // cross breed that tattoos females. Trace: with the number column Enabled, a
                    // cross breed with FemalesTattooing false and a null count, 0 > 0 is false and
                    // the cell stays Disabled; the same row with a count of 2 is Enabled.
                    result = (CurrentItems.CurrentItem.FemalesTattooingNumber.GetValueOrDefault() > 0 || CurrentItems.CurrentItem.CrossBreed == null || CurrentItems.CurrentItem.CrossBreed.FemalesTattooing ? RightType.Enabled : RightType.Disabled);
                }

                //Le droit est en lecture seule si la race fille n'a pas été renseignée.
                if (result == RightType.Enabled
                    && !(PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed)  //Gestion ou non du croisement
                    && CurrentItems.CurrentItem.ChildBreedId.IsNullOrEmpty())
                {
                    // An Enabled cell drops to Visible when cross breeds are managed and no child
                    // breed is set. Otherwise it drops to Visible when the row has no breeding
                    // event. Because of the else, only one of the two downgrades is tested as the
                    // deciding one.
                    result = RightType.Visible;
                }
                else if (result == RightType.Enabled
                    && CurrentItems.CurrentItem.BreedingEventId.IsNullOrEmpty())
                {
                    result = RightType.Visible;
                }
                return result;
            }
        }

        /// <summary>
        /// Type de Droit de la colonne "N°Tatouages Mâles" de la liste des fiches entrée commune
        /// </summary>
        /// <value>Type de droit</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreedingEventId")]
        public RightType MalesTattooingNumberRightType
        {
            get
            {
                RightType result = RightType.Disabled;
                // Mirror of FemalesTattooingNumberRightType using MalesTattooing and
                // MalesTattooingNumber. It also reloads the cross breeds on each read.
                BusinessResult<IEnumerable<CrossBreed>> brCrossBreeds = this.InstanceFor(CrossBreedDataProvider.Description).LoadCrossBreeds(this.CurrentNavigationContext.ProductionUnitId.Value, false);

                if (brCrossBreeds.IsSuccess
                    && (PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed
                        || brCrossBreeds.Value.IsNullOrEmpty()
                        || brCrossBreeds.Value.Any(item => item.MalesTattooing)))
                {
                    result = RightType.Enabled;
                }
                else if (brCrossBreeds.IsSuccess)
                {
                    // Same fallback scan as for females: a single row with a cross breed and a
                    // non-null male number keeps the column Enabled.
                    foreach (TattooingFarrowingView view in CurrentItems)
                    {
                        if (view.CrossBreed != null)
                        {
                            if (view.MalesTattooingNumber != null)
                            {
                                result = RightType.Enabled;
                                break;
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Type de Droit des colonnes "Tatouages Mâles" de la liste des fiches entrée commune
        /// </summary>
        /// <value>
        /// Right.Enabled : si nombre tatouage mâle saisi, fiche sans croisement ou croisement comprenant tatouage mâle
        /// Right.Visible : si race fille ou portée non renseignée
        /// Right.Disabled : sinon
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreedingEventId")]
        [DependOn("CurrentItems.CurrentItem.ChildBreedId")]
        [DependOn("CurrentItems.CurrentItem.MalesTattooingNumber")]
        public RightType MalesTattooingRightType
        {
            get
            {
                RightType result = RightType.Disabled;

                // Same three entry conditions, and the same downgrades to Visible, as
                // FemalesTattooingRightType, applied to the male fields of the current row, which
                // must exist.
                if (MalesTattooingNumberRightType != RightType.Disabled
                    || (CurrentItems.CurrentItem.CrossBreed != null && CurrentItems.CurrentItem.CrossBreed.MalesTattooing)
                    || (CurrentItems.CurrentItem.MalesTattooingNumber.GetValueOrDefault() > 0))
                {
                    // Example: a cross breed with MalesTattooing true and a null count. 0 > 0 is
                    // false and CrossBreed is not null, but MalesTattooing is true, so the cell is
                    // Enabled.
                    result = (CurrentItems.CurrentItem.MalesTattooingNumber.GetValueOrDefault() > 0 || CurrentItems.CurrentItem.CrossBreed == null || CurrentItems.CurrentItem.CrossBreed.MalesTattooing ? RightType.Enabled : RightType.Disabled);
                }

                //Le droit est en lecture seule si la race fille n'a pas été renseignée.
                if (result == RightType.Enabled
                    && !(PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed)  //Gestion ou non du croisement
                    && CurrentItems.CurrentItem.ChildBreedId.IsNullOrEmpty())
                {
                    result = RightType.Visible;
                }
                else if (result == RightType.Enabled
                    && CurrentItems.CurrentItem.BreedingEventId.IsNullOrEmpty())
                {
                    result = RightType.Visible;
                }
                return result;
            }
        }

        /// <summary>
        /// Type de Droit des colonnes "N°Tatouage" de la liste des fiches entrée commune
        /// </summary>
        /// <value>
        /// Right.Enabled : si N°Tatouages Femelles et Mâles accessibles
        /// Right.Disabled : sinon
        /// </value>
        [DependOn("FemalesTattooingNumberRightType")]
        [DependOn("MalesTattooingNumberRightType")]
        public RightType TattooingNumberRightType
        {
            get
            {
                // Enabled only when both number rights are Enabled, since the combined column
                // needs both counts. Each of those rights calls LoadCrossBreeds, so one read here
                // calls it twice.
                return (this.FemalesTattooingNumberRightType == RightType.Enabled && this.MalesTattooingNumberRightType == RightType.Enabled ? RightType.Enabled : RightType.Disabled);
            }
        }


        /// <summary>
        /// Type de Droit de la colonne "Localisation portée" de la liste des fiches entrée commune
        /// </summary>
        /// <value>
        /// Right.Disabled : si onglet entrée commune unitaire
        /// Right.Visible : si localisation saisie ou déjà renseignée
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType FarrowingLocalizationRightType
        {
            get
            {
                    // Three cases. Single add mode gives Disabled. With no current row, or a row
                    // being added, only the unit's localization preference decides. For a stored
                    // row, an existing FarrowingLocalizationId also keeps the column Visible, so a
                    // value recorded earlier is still shown after the preference is turned off.
                    return (IsSingleAddMode == true ? RightType.Disabled
                                : ((CurrentItems.CurrentItem == null || CurrentItems.CurrentItem.IsAdded || CurrentItems.CurrentItem.IsAdding) ? (PreferenceInputProductionUnit.IsInputLocalization ? RightType.Visible : RightType.Disabled)
                                : ((PreferenceInputProductionUnit.IsInputLocalization || CurrentItems.CurrentItem.FarrowingLocalizationId.HasValue)
                                    ? RightType.Visible : RightType.Disabled)));
            }
        }
        #endregion

        #region Propriétés utiles à l'initialisation

        /// <summary>
        /// An instance field holding a command property whose action is the static
        /// DeleteCommandProperty_Execute. That action reaches this module through e.EntityView.
        /// </summary>
        public readonly ViewCommandProperty<InputTattooingFarrowingModule> DeleteCommandProperty =
            new ViewCommandProperty<InputTattooingFarrowingModule>("DeleteCommand", DeleteCommandProperty_Execute);

        /// <summary>
        /// Commande exécutée la suppression d'une ou plsieurs entities.
        /// </summary>
        public ViewCommand DeleteCommand
        {
            get
            {
                return GetValue(DeleteCommandProperty);
            }
        }

        /// <summary>
        /// Action associée à la commande <see cref="DeleteCommand"/>.
        /// </summary>
        private static void DeleteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputTattooingFarrowingModule> e)
        {
            // Nothing is cancelled or deleted unless the user answers OK to the confirmation.
            if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.Suppress")) == MessageBoxResult.OK)
            {
                e.EntityView.Manager.CancelExecutedDefault(e.EntityView);

                // Delete returns, as its value, the litters the service refused to remove. A null
                // or empty list means every litter went, and the window is asked to close.
                BusinessResult<IList<TattooingFarrowing>> brDelete = e.EntityView.Delete(e.EntityView.CurrentEntities);
                if (!brDelete.IsSuccess)
                {
                    // On failure the business result is shown and the window stays open.
                    e.EntityView.CheckBusinessResult(brDelete);
                }
                else if (!brDelete.Value.IsNullOrEmpty())
                {
                    //Message indiquant que l'on a pas pu supprimer la portée et listant les raisons.
                    string erreursMessage = ApplicationResources.Instance.GetString(e.EntityView.GetNotDeleteOneMessageResourceId, e.EntityView.EntityToText(brDelete.Value[0]));
                    // Only the first refused litter is named in the warning, using the text
                    // EntityToText builds from its sow's parity and register number.
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsCommon.NotDeleted, erreursMessage);
                }
                else
                {
                    e.EntityView.OnClose();
                }
            }
        }

        /// <summary>
        /// Déclenche l'evenement de fermeture de la fenêtre.
        /// </summary>
        public event EventHandler Close;
        private void OnClose()
        {
            // Close is raised only when a handler is attached. DeleteCommand calls this after all
            // the selected litters were deleted.
            if (Close != null)
                Close(this, new EventArgs());
        }
        #endregion

        #region Chargement
        /// <summary>
        /// Initialisation a parti d'un évènement de reproduction
        /// </summary>
        /// <param name="breedingEventId"> Identification de l'évènement à initialiser. </param>
        public void InitializeFromBreedingEvent(Guid breedingEventId)
        {
            // Opens one litter on the single-litter form. Load errors gather in brResult while
            // breed findings gather in brCheckTattooingFarrowing; both are merged at the end and
            // shown by a single CheckBusinessResult call, so breed messages appear even when the
            // load fails.
            BusinessResult brResult = new BusinessResult();
            CrossBreed crossBreed = null;

            // The full check, with breed tests, runs before the litter is put into the grid. Its
            // duplicate test therefore compares against the rows that were present before this
            // litter.
            BusinessResult brCheckTattooingFarrowing = this.CheckTattooingFarrowing(breedingEventId, true);

            // Loaded with false as the last argument, whereas CheckTattooingFarrowing passes true.
            // FarmId and ProductionUnitId must both be set in the navigation context.
            BusinessResult<TattooingFarrowing> brTattooingFarrowing = this.InstanceFor(TattooingFarrowingDataProvider.Description).LoadTattooingFarrowing(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.Value, breedingEventId, false);
            brResult.Merge(brTattooingFarrowing);
            // The cross breed is looked up only when cross breeds are managed and the litter has a
            // child breed. Otherwise crossBreed stays null, and any missing tattoo number can
            // later be set to 0.
            if (brResult.IsSuccess
                && brTattooingFarrowing.Value != null
                && !PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed
                && !brTattooingFarrowing.Value.ChildBreedId.IsNullOrEmpty())
            {
                // The sow is read from the sow cache to supply the sow breed for the cross breed
                // lookup.
                TattooingSow sow = this.InstanceFor(TattooingSowDataProvider.Description).LoadTattooingSow(breedingEventId);
                // GetFatherBreedId derives one father breed from the litter's boar breed and the
                // breeds of the four boars. When it yields no id, the cross breed lookup below is
                // skipped.
                Guid? fatherBreedId = TattooingFarrowingRule.GetFatherBreedId(
                    brTattooingFarrowing.Value.BoarBreedId,
                    brTattooingFarrowing.Value.BreedIdBoar1,
                    brTattooingFarrowing.Value.BreedIdBoar2,
                    brTattooingFarrowing.Value.BreedIdBoar3,
                    brTattooingFarrowing.Value.BreedIdBoar4);

                if (!fatherBreedId.IsNullOrEmpty())
                {
                    // Key order is production unit, child breed, father breed, then sow breed.
                    BusinessResult<CrossBreed> brCrossBreed = this.InstanceFor(CrossBreedDataProvider.Description).LoadCrossBreed(CurrentNavigationContext.ProductionUnitId.Value,
                        brTattooingFarrowing.Value.ChildBreedId.Value,
                        fatherBreedId.Value,
                        sow.SowBreedId.GetValueOrDefault());

                    brResult.Merge(brCrossBreed);
                    if (brResult.IsSuccess && brCrossBreed.Value != null)
                    {
                        crossBreed = brCrossBreed.Value;

                        // The child breed rule is merged into the breed findings, not into
                        // brResult, so it is reported together with them at the end.
                        brCheckTattooingFarrowing.Merge(TattooingFarrowingRule.CheckChildBreedId(
                            PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed,
                            crossBreed.CoveringCondition,
                            brTattooingFarrowing.Value.BoarBreedId,
                            brTattooingFarrowing.Value.BreedIdBoar1,
                            brTattooingFarrowing.Value.BreedIdBoar2,
                            brTattooingFarrowing.Value.BreedIdBoar3,
                            brTattooingFarrowing.Value.BreedIdBoar4));
                    }
                }
            }

            // Remark completion and the number defaults run only when the litter was loaded.
            // Otherwise only the messages are shown and the grid is left as it was.
            if (brResult.IsSuccess
                && brTattooingFarrowing.Value != null)
            {
                //Complétion des remarques
                BusinessResult<List<PreviewedRemarkValue>> completeRemarkBr = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.TattooingFarrowing, RemarkSubConceptKind.FemaleTattooing);
                // Previewed remarks for female tattoos are loaded once and merged into each female
                // tattoo's remark values. A failed load is merged into brResult, which then also
                // skips the male completion below.
                brResult.Merge(completeRemarkBr);
                if (brResult.IsSuccess && !brTattooingFarrowing.Value.FemalesTattooings.IsNullOrEmpty())
                {
                    foreach (Tattooing tattooing in brTattooingFarrowing.Value.FemalesTattooings)
                    {
                        if (completeRemarkBr.IsSuccess && !completeRemarkBr.Value.IsNullOrEmpty())
                        {
                            RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, completeRemarkBr.Value);
                        }
                    }
                }

                // The same variable is reused for the male previews, and the result is merged
                // again, so a failure of either load is reported.
                completeRemarkBr = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.TattooingFarrowing, RemarkSubConceptKind.MaleTattooing);
                brResult.Merge(completeRemarkBr);
                if (brResult.IsSuccess && !brTattooingFarrowing.Value.MalesTattooings.IsNullOrEmpty())
                {
                    foreach (Tattooing tattooing in brTattooingFarrowing.Value.MalesTattooings)
                    {
                        if (completeRemarkBr.IsSuccess && !completeRemarkBr.Value.IsNullOrEmpty())
                        {
                            RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, completeRemarkBr.Value);
                        }
                    }
                }

                // The defaults apply only to a litter that already has at least one number.
                // Example: females 3, males null and no cross breed gives males 0, so both columns
                // show a value. With a cross breed whose MalesTattooing is false, males stays
                // null.
                if (brTattooingFarrowing.Value.FemalesTattooingNumber != null
                    || brTattooingFarrowing.Value.MalesTattooingNumber != null)
                {
                    if ((crossBreed == null || crossBreed.FemalesTattooing) && !brTattooingFarrowing.Value.FemalesTattooingNumber.HasValue)
                    {
                        brTattooingFarrowing.Value.FemalesTattooingNumber = 0;
                    }

                    if ((crossBreed == null || crossBreed.MalesTattooing) && !brTattooingFarrowing.Value.MalesTattooingNumber.HasValue)
                    {
                        brTattooingFarrowing.Value.MalesTattooingNumber = 0;
                    }
                }

                //Chargement de la fiche.
                this.CurrentEntities.LoadFrom(new List<TattooingFarrowing> { brTattooingFarrowing.Value });

                //Gestion des données visuelles.
                this.CurrentItems.CurrentItem.tattooingNewLitter = this.CurrentItems.CurrentItem.FemalesTattooingNumber.GetValueOrDefault() + this.CurrentItems.CurrentItem.MalesTattooingNumber.GetValueOrDefault() == 0;
                // After the litter is loaded as the only row, tattooingNewLitter is set when the
                // two numbers add up to 0. SearchLastNumber then runs for the row's cross breed
                // and farrowing date.
                this.CurrentItems.CurrentItem.SearchLastNumber(this.CurrentItems.CurrentItem.CrossBreed,
                    brTattooingFarrowing.Value.FarrowingDate.GetValueOrDefault(),
                    true);
            }
            brResult.Merge(brCheckTattooingFarrowing);

            // Shows the load errors and the breed findings together.
            this.CheckBusinessResult(brResult);
        }


        /// <summary>
        /// Notification du Notifier pour MAJ mortalité dans l'entrée commune en mode unitaire.
        /// </summary>
        /// <param name="sender">expéditeur.</param>
        /// <param name="e">Evennemnet associé.</param>
        private void InputTattooingFarrowingModule_Notified(object sender, UINotifierAddedEventArgs<Lanlavik.Porc.Core.Breeding.Lists.PigletMortality> e)
        {
            // The source caller is expected to be a TattooingView. BeginEdit opens an edit on it
            // before the mortality id is written, so the change goes through the row's edit cycle.
            TattooingView item = e.SourceCaller as TattooingView;
            item.BeginEdit();
            item.PigletMortalityId = e.Value.Id;
        }

        /// <summary>
        /// Initialise les paramètres du lookup des truies.
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">Evenement associé</param>
        void LookupTattooingSowModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<TattooingSowParams> e)
        {
            // Runs each time the sow lookup initialises, so the parameters reflect the rows
            // present at that moment. ProductionUnitId must be set.
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;

            // Cleared before refilling, so the list holds exactly the current rows' breeding event
            // ids, empty ones included.
            e.Params.FarrowingIds.Clear();
            foreach (TattooingFarrowingView item in this.CurrentItems)
            {
                e.Params.FarrowingIds.Add(item.BreedingEventId);
            }
        }

        /// <summary>
        /// Gère l'ajout de constraints dans les lookups sows.
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">Evenement associé</param>
        private void LookupTattooingSowParityModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<TattooingParityParams> e)
        {
            // Without a current row or sow, SowId keeps whatever value the parameters already had,
            // and the exclusion below uses that value.
            if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.TattooingSow != null)
            {
                e.Params.SowId = CurrentItems.CurrentItem.TattooingSow.SowId;
            }

            e.Params.ParitiesExcluded.Clear();
            // Collects the parities already used for that sow in the list. Example: rows for sow S
            // at parities 2 and 3, plus one row for another sow, give ParitiesExcluded {2, 3}.
            foreach (TattooingFarrowingView item in this.CurrentItems)
            {
                if (item.TattooingSow != null && item.TattooingSow.SowId == e.Params.SowId)
                {
                    e.Params.ParitiesExcluded.Add(item.TattooingSow.Parity);
                }
            }
        }

        /// <summary>
        /// Numéro de site de l'unité de production.
        /// </summary>
        private string _productionUnitSiteNumber
        {
            get
            {
                // The production unit is loaded through the farm provider on every read. The site
                // number falls back to String.Empty when the load fails or returns nothing.
                String productionUnitSiteNumber = String.Empty;

                BusinessResult<ProductionUnit> productionUnitbr = this.InstanceFor(FarmDataProvider.Description).LoadProductionUnit(this.CurrentNavigationContext.POContext, this.CurrentNavigationContext.ProductionUnitId.Value);
                if (productionUnitbr.IsSuccess && productionUnitbr.Value != null)
                {
                    productionUnitSiteNumber = productionUnitbr.Value.SiteNumber;
                }

                return productionUnitSiteNumber;
            }
        }

        private BusinessResult CheckTattooingFarrowing(Guid breedingEvenId, bool breedTest)
        {
            // Shared check with four callers: Changing passes breedTest false, while Changed,
            // InitializeFromBreedingEvent and TattooingFarrowingValidation pass true. Every load
            // result is merged into brValue, and the duplicate and breed rules run only when all
            // the loads succeeded.
            BusinessResult brValue = new BusinessResult();
            Breed sowBreed = null;
            Breed fatherBreed = null;
            // Read from the sow cache; sow may be null.
            TattooingSow sow = this.InstanceFor(TattooingSowDataProvider.Description).LoadTattooingSow(breedingEvenId);
            // The sow breed is loaded only when the cached sow exists and carries a breed.
            // Otherwise sowBreed stays null, which skips the cross-breed possibility test and the
            // child breed test below.
            if (sow != null
                && !sow.SowBreedId.IsNullOrEmpty())
            {
                BusinessResult<Breed> brSow = this.InstanceFor(BreedDataProvider.Description).LoadBreed(sow.SowBreedId.Value);
                brValue.Merge(brSow);
                if (brSow.IsSuccess && brSow.Value != null)
                {
                    sowBreed = brSow.Value;
                }
            }

            // Loaded with true as the last argument, unlike the false used by
            // InitializeFromBreedingEvent and BreedingEventIdProperty_Changed.
            BusinessResult<TattooingFarrowing> brFarrowing = this.InstanceFor(TattooingFarrowingDataProvider.Description).LoadTattooingFarrowing(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.Value, breedingEvenId, true);
            brValue.Merge(brFarrowing);
            if (brFarrowing.IsSuccess && brFarrowing.Value != null)
            {
                // The father breed uses the same GetFatherBreedId derivation as the other loaders.
                // A missing id leaves fatherBreed null.
                Guid? fatherBreedId = TattooingFarrowingRule.GetFatherBreedId(
                    brFarrowing.Value.BoarBreedId,
                    brFarrowing.Value.BreedIdBoar1,
                    brFarrowing.Value.BreedIdBoar2,
                    brFarrowing.Value.BreedIdBoar3,
                    brFarrowing.Value.BreedIdBoar4);
                if (!fatherBreedId.IsNullOrEmpty())
                {
                    BusinessResult<Breed> brFather = this.InstanceFor(BreedDataProvider.Description).LoadBreed(fatherBreedId.Value);
                    brValue.Merge(brFather);
                    if (brFather.IsSuccess && brFather.Value != null)
                    {
                        fatherBreed = brFather.Value;
                    }
                }
            }

            if (brValue.IsSuccess)
            {
                bool brePossibles = false;
                bool protocol = false;

                // Possible crosses are queried only when both breeds are known; otherwise
                // brePossibles stays false for CheckFarrowingId.
                if (fatherBreed != null && sowBreed != null)
                {
                    BusinessResult<bool> brCrossBreedsPossibles = this.InstanceFor(CrossBreedDataProvider.Description).LoadCrossBreedsPossibles(CurrentNavigationContext.ProductionUnitId.Value, fatherBreed.Id, sowBreed.Id);
                    brValue.Merge(brCrossBreedsPossibles);
                    if (brValue.IsSuccess)
                    {
                        brePossibles = brCrossBreedsPossibles.Value;
                    }
                }

                // protocol, passed to CheckFarrowingId, is true exactly when both BreedIdBoar1 and
                // BreedIdBoar2 are set.
                protocol = (brFarrowing.Value.BreedIdBoar1 != null && brFarrowing.Value.BreedIdBoar2 != null) ? true : false;

                //Vérification que la portée n'est pas déja ajoutée.
                if (sow != null
                    && !sow.BreedingEventId.IsNullOrEmpty()
                    && CurrentItems.Any(item => item.BreedingEventId.IsEqual(sow.BreedingEventId)))
                {
                    // A litter already in the list is an error only when the matching row is not
                    // the current row. During Changing the current row still holds its old id, so
                    // picking a litter another row uses is flagged. In Changed the current row
                    // already holds the new id, so this test passes there.
                    if (CurrentItems == null || CurrentItems.CurrentItem == null || !CurrentItems.CurrentItem.BreedingEventId.Equals(sow.BreedingEventId))
                    {
                        brValue.AddError(
                            BusinessErrorKindsCore.InputTattooingFarrowing.TattooingFarrowingAllreadyUsed,
                            "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingAllreadyUsed",
                            sow.Parity,
                            sow.RegisterNo);
                    }
                }

                // With breedTest false, only the loads and the duplicate test run.
                if (breedTest)
                {
                    brValue.Merge(TattooingFarrowingRule.CheckFarrowingId(
                        PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed,
                        sowBreed,
                        fatherBreed,
                        brePossibles,
                        protocol));
                }

                // The child breed rule needs the litter's child breed and both parent breeds with
                // ids. The cross breed found for them supplies the covering condition passed to
                // the rule.
                if (breedTest
                    && !brFarrowing.Value.ChildBreedId.IsNullOrEmpty()
                    && sowBreed != null
                    && !sowBreed.Id.IsNullOrEmpty()
                    && fatherBreed != null
                    && !fatherBreed.Id.IsNullOrEmpty())
                {
                    BusinessResult<CrossBreed> crossBreedBr = this.InstanceFor(CrossBreedDataProvider.Description).LoadCrossBreed(CurrentNavigationContext.ProductionUnitId.Value, brFarrowing.Value.ChildBreedId.GetValueOrDefault(), fatherBreed.Id, sowBreed.Id);
                    brValue.Merge(crossBreedBr);
                    if (brValue.IsSuccess && crossBreedBr.Value != null)
                    {
                        brValue.Merge(TattooingFarrowingRule.CheckChildBreedId(
                        PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed,
                        crossBreedBr.Value.CoveringCondition,
                        brFarrowing.Value.BoarBreedId,
                        brFarrowing.Value.BreedIdBoar1,
                        brFarrowing.Value.BreedIdBoar2,
                        brFarrowing.Value.BreedIdBoar3,
                        brFarrowing.Value.BreedIdBoar4));
                    }
                }
            }

            return brValue;
        }

        /// <summary>
        /// Gère les action a mener lors du changement de la valeur d'une saillie.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Evenement associé.</param>
        private void BreedingEventIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TattooingFarrowing, TattooingFarrowingView, Guid> e)
        {
            // Only non-empty proposed ids are checked, and only when cross breeds are managed. The
            // findings go into the pending change's BusinessResult.
            if (!e.ProposedValue.IsNullOrEmpty()
                && !PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed)
            {
                e.BusinessResult.Merge(CheckTattooingFarrowing(e.ProposedValue, false));
            }
        }

        /// <summary>
        /// Gère les action a mener lors du changement de la valeur d'une saillie.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Evenement associé.</param>
        private void BreedingEventIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TattooingFarrowing, TattooingFarrowingView, Guid> e)
        {
            // While _isLoaded is active, Add and Update skip the service write and
            // TattooingFarrowingValidation skips the rule check. If the save at the end reaches
            // Add or Update, it therefore does not write to the service. The state is excluded
            // again at the end of this handler.
            this.States.Include(_isLoaded);

            // Complétion auto de la portée a l'aide des données de la truie.
            TattooingSow sow = this.InstanceFor(TattooingSowDataProvider.Description).LoadTattooingSowLastParity(e.CurrentValue);

            // The row is filled only when the lookup by last parity finds a sow with a breeding
            // event; otherwise only the checks below run.
            if (sow != null && !sow.BreedingEventId.IsNullOrEmpty())
            {
                e.EntityView.SowId = sow.SowId;
                e.EntityView.Parity = sow.Parity;
                // The stored litter for the chosen breeding event is loaded and copied field by
                // field into the row. Its remark values are completed first, so the copied tattoos
                // carry every previewed remark.
                BusinessResult<TattooingFarrowing> farrwoingBR = this.InstanceFor(TattooingFarrowingDataProvider.Description).LoadTattooingFarrowing(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.Value, e.CurrentValue, false);
                if (farrwoingBR.IsSuccess && farrwoingBR.Value != null)
                {
                    BusinessResult<List<PreviewedRemarkValue>> completeRemarkBr = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.TattooingFarrowing, RemarkSubConceptKind.FemaleTattooing);
                    if (!farrwoingBR.Value.FemalesTattooings.IsNullOrEmpty())
                    {
                        foreach (Tattooing tattooing in farrwoingBR.Value.FemalesTattooings)
                        {
                            if (completeRemarkBr.IsSuccess && !completeRemarkBr.Value.IsNullOrEmpty())
                            {
                                RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, completeRemarkBr.Value);
                            }
                        }
                    }

                    completeRemarkBr = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.TattooingFarrowing, RemarkSubConceptKind.MaleTattooing);
                    if (!farrwoingBR.Value.MalesTattooings.IsNullOrEmpty())
                    {
                        foreach (Tattooing tattooing in farrwoingBR.Value.MalesTattooings)
                        {
                            if (completeRemarkBr.IsSuccess && !completeRemarkBr.Value.IsNullOrEmpty())
                            {
                                RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, completeRemarkBr.Value);
                            }
                        }
                    }

                    // The tattoo collections are cleared before refilling, so tattoos from the
                    // previously chosen litter do not stay on the row.
                    e.EntityView.FemalesTattooings.Clear();
                    e.EntityView.FemalesTattooings.AddRangeEntity(farrwoingBR.Value.FemalesTattooings);
                    e.EntityView.FemalesTattooingNumber = farrwoingBR.Value.FemalesTattooingNumber;
                    e.EntityView.MalesTattooings.Clear();
                    e.EntityView.MalesTattooings.AddRangeEntity(farrwoingBR.Value.MalesTattooings);
                    e.EntityView.MalesTattooingNumber = farrwoingBR.Value.MalesTattooingNumber;
                    // Computed from the numbers just copied. Example: females null and males 0
                    // gives 0 + 0 == 0, so the row counts as a new litter.
                    e.EntityView.tattooingNewLitter = e.EntityView.FemalesTattooingNumber.GetValueOrDefault() + e.EntityView.MalesTattooingNumber.GetValueOrDefault() == 0;
                    e.EntityView.CoveringDate = farrwoingBR.Value.CoveringDate;
                    e.EntityView.CoveringTypeId = farrwoingBR.Value.CoveringTypeId;
                    e.EntityView.BoarId1 = farrwoingBR.Value.BoarId1;
                    e.EntityView.AdditionalNoBoar1 = farrwoingBR.Value.AdditionalNoBoar1;
                    e.EntityView.BreedIdBoar1 = farrwoingBR.Value.BreedIdBoar1;
                    e.EntityView.BoarId2 = farrwoingBR.Value.BoarId2;
                    e.EntityView.AdditionalNoBoar2 = farrwoingBR.Value.AdditionalNoBoar2;
                    e.EntityView.BreedIdBoar2 = farrwoingBR.Value.BreedIdBoar2;
                    e.EntityView.BoarId3 = farrwoingBR.Value.BoarId3;
                    e.EntityView.AdditionalNoBoar3 = farrwoingBR.Value.AdditionalNoBoar3;
                    e.EntityView.BreedIdBoar3 = farrwoingBR.Value.BreedIdBoar3;
                    e.EntityView.BoarId4 = farrwoingBR.Value.BoarId4;
                    e.EntityView.AdditionalNoBoar4 = farrwoingBR.Value.AdditionalNoBoar4;
                    e.EntityView.BreedIdBoar4 = farrwoingBR.Value.BreedIdBoar4;
                    e.EntityView.BoarBreedId = farrwoingBR.Value.BoarBreedId;
                    e.EntityView.FarrowingDate = farrwoingBR.Value.FarrowingDate;
                    e.EntityView.BatchId = farrwoingBR.Value.BatchId;
                    e.EntityView.LivebornNumber = farrwoingBR.Value.LivebornNumber;
                    e.EntityView.StillbornNumber = farrwoingBR.Value.StillbornNumber;
                    e.EntityView.TotalBornNumber = farrwoingBR.Value.TotalBornNumber;
                    e.EntityView.MummifiedNumber = farrwoingBR.Value.MummifiedNumber;
                    e.EntityView.MaleLivebornNumber = farrwoingBR.Value.MaleLivebornNumber;
                    e.EntityView.FemaleLivebornNumber = farrwoingBR.Value.FemaleLivebornNumber;
                    e.EntityView.AdoptedNumber = farrwoingBR.Value.AdoptedNumber;
                    e.EntityView.RemovedNumber = farrwoingBR.Value.RemovedNumber;
                    e.EntityView.DeadNumber = farrwoingBR.Value.DeadNumber;
                    e.EntityView.KeptNumber = farrwoingBR.Value.KeptNumber;
                    e.EntityView.FarrowingLocalizationId = farrwoingBR.Value.FarrowingLocalizationId;
                    e.EntityView.WeaningDate = farrwoingBR.Value.WeaningDate;
                    e.EntityView.WeanedByNumber = farrwoingBR.Value.WeanedByNumber;
                    e.EntityView.WeanedOfNumber = farrwoingBR.Value.WeanedOfNumber;
                    e.EntityView.ChildBreedId = farrwoingBR.Value.ChildBreedId;
                }
                // Same defaulting as in Load and InitializeFromBreedingEvent, written in negated
                // form. A missing count becomes 0 unless the row has a cross breed that does not
                // tattoo that sex.
                if (e.EntityView.FemalesTattooingNumber.HasValue || e.EntityView.MalesTattooingNumber.HasValue)
                {
                    if (!(e.EntityView.CrossBreed != null && !e.EntityView.CrossBreed.FemalesTattooing) && !e.EntityView.FemalesTattooingNumber.HasValue)
                    {
                        e.EntityView.FemalesTattooingNumber = 0;
                    }
                    if (!(e.EntityView.CrossBreed != null && !e.EntityView.CrossBreed.MalesTattooing) && !e.EntityView.MalesTattooingNumber.HasValue)
                    {
                        e.EntityView.MalesTattooingNumber = 0;
                    }
                }
                // The last number is searched only when the litter was loaded.
                if (farrwoingBR.IsSuccess && farrwoingBR.Value != null)
                {
                    e.EntityView.SearchLastNumber(e.EntityView.CrossBreed, farrwoingBR.Value.FarrowingDate.GetValueOrDefault(), true);
                }
            }

            // The findings are shown on the row itself, and a failure here does not stop the save
            // below.
            e.EntityView.CheckBusinessResult(CheckTattooingFarrowing(e.CurrentValue, true));

            // In list mode, a row with any tattoo number is saved at once. With _isLoaded still
            // active, Add and Update only refresh the other rows and the litter cache.
            if ((e.EntityView.FemalesTattooingNumber.HasValue || e.EntityView.MalesTattooingNumber.HasValue) && !IsSingleAddMode)
            {
                Manager.SaveExecutedDefault(this);
            }

            // Excluded once filling, checks and the optional save are done, so later edits go
            // through the normal service write and rule checks again.
            this.States.Exclude(_isLoaded);
        }
        #endregion

        #region Fonctions d'initialisation 

        /// <summary>
        /// Fonction permettant le chargement des données du tableau.
        /// </summary>
        protected override BusinessResult<IList<TattooingFarrowing>> Load()
        {
            Wait.ShowWaitStatus();
            BusinessResult<IList<TattooingFarrowing>> brResult = new BusinessResult<IList<TattooingFarrowing>>();

            // With no filter value at all, an empty list is returned without calling the service.
            if (FilterModule.CurrentItem.FarrowingStartDate == null
                && FilterModule.CurrentItem.FarrowingEndDate == null
                && FilterModule.CurrentItem.FarrowingBatchId.IsNullOrEmpty()
                && FilterModule.CurrentItem.SowRegisterNo.IsNullOrEmpty()
                && FilterModule.CurrentItem.TattooingNo.IsNullOrEmpty())
            {
                brResult.Value = new List<TattooingFarrowing>();
            }
            else
            {
                List<TattooingFarrowing> tattooingFarrowings = new List<TattooingFarrowing>();
                PaginatedBusinessResult<Guid?, TattooingFarrowingLoaded> tattooingFarrowingsLoaded = new PaginatedBusinessResult<Guid?, TattooingFarrowingLoaded>();

                Guid? nextKey = null;
                List<TattooingSow> loadedSows = new List<TattooingSow>();

                // Pages of 500 litters are requested, and each call passes the key returned by the
                // previous one. The loop stops at the first failure or when NextKey is null. For
                // example, 1,200 matches delivered as full pages take three calls returning 500,
                // 500 and 200.
                do
                {
                    tattooingFarrowingsLoaded = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingFarrowings(this.CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity, 500, nextKey);
                    brResult.Merge(tattooingFarrowingsLoaded);

                    if (tattooingFarrowingsLoaded.IsSuccess
                        && tattooingFarrowingsLoaded.Value != null)
                    {
                        if (!tattooingFarrowingsLoaded.Value.TattooingFarrowings.IsNullOrEmpty())
                        {
                            tattooingFarrowings.AddRange(tattooingFarrowingsLoaded.Value.TattooingFarrowings);
                            // Litters are cached page by page, while the sows are collected and
                            // cached in one go after the loop.
                            this.InstanceFor(TattooingFarrowingDataProvider.Description).AddToCache(tattooingFarrowingsLoaded.Value.TattooingFarrowings);
                        }
                        if (!tattooingFarrowingsLoaded.Value.TattooingSows.IsNullOrEmpty())
                        {
                            loadedSows.AddRange(tattooingFarrowingsLoaded.Value.TattooingSows);
                        }
                    }

                    nextKey = tattooingFarrowingsLoaded.NextKey;
                }
                while (brResult.IsSuccess && tattooingFarrowingsLoaded.NextKey != null);

                // The sows are cached after all pages, even when a page failed, so
                // LoadTattooingSow below finds the ones loaded so far.
                this.InstanceFor(TattooingSowDataProvider.Description).AddToCache(loadedSows);

                // Female and male previews are each loaded once for all litters, not per tattoo.
                // Completion runs only when the load of the female previews succeeded.
                BusinessResult<List<PreviewedRemarkValue>> completeRemarkBr = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.TattooingFarrowing, RemarkSubConceptKind.FemaleTattooing);
                brResult.Merge(completeRemarkBr);
                if (brResult.IsSuccess)
                {
                    BusinessResult<List<PreviewedRemarkValue>> completeRemarkMaleBr = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.TattooingFarrowing, RemarkSubConceptKind.MaleTattooing);
                    brResult.Merge(completeRemarkMaleBr);

                    foreach (TattooingFarrowing farrowing in tattooingFarrowings)
                    {

                        // Each litter's female and male tattoos get the matching preview set
                        // merged into their remark values.
                        foreach (Tattooing tattooing in farrowing.FemalesTattooings)
                        {
                            RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, completeRemarkBr.Value);
                        }
                        foreach (Tattooing tattooing in farrowing.MalesTattooings)
                        {
                            RemarkValuesView.CompleteRemarkValues(tattooing.RemarkValues, completeRemarkMaleBr.Value);
                        }
                    }
                }

                //Initialisation des nombres de tatouages selon le croisement.
                Guid? fatherBreedId = null;
                Breed sowBreed = null;
                CrossBreed crossBreed = null;
                // Same defaulting as InitializeFromBreedingEvent, done per litter. The three
                // locals are reset for each litter that has a number, so one litter's sow breed or
                // cross breed never carries into the next.
                foreach (TattooingFarrowing farrowing in tattooingFarrowings)
                {
                    if (farrowing.FemalesTattooingNumber != null
                        || farrowing.MalesTattooingNumber != null)
                    {
                        fatherBreedId = null;
                        sowBreed = null;
                        crossBreed = null;
                        // The sow is expected in the sow cache filled just above from the same
                        // pages.
                        TattooingSow sow = this.InstanceFor(TattooingSowDataProvider.Description).LoadTattooingSow(farrowing.BreedingEventId);

                        if (sow != null
                            && !sow.SowBreedId.IsNullOrEmpty())
                        {
                            BusinessResult<Breed> brSow = this.InstanceFor(BreedDataProvider.Description).LoadBreed(sow.SowBreedId.Value);
                            brResult.Merge(brSow);
                            if (brSow.IsSuccess && brSow.Value != null)
                            {
                                sowBreed = brSow.Value;
                            }
                        }

                        fatherBreedId = TattooingFarrowingRule.GetFatherBreedId(
                            farrowing.BoarBreedId,
                            farrowing.BreedIdBoar1,
                            farrowing.BreedIdBoar2,
                            farrowing.BreedIdBoar3,
                            farrowing.BreedIdBoar4);
                        // The cross breed is looked up only when a child breed, a sow breed and a
                        // father breed are all present. If any is missing, crossBreed stays null
                        // and both missing numbers are set to 0.
                        if (farrowing.ChildBreedId != null
                            && sowBreed != null
                            && !fatherBreedId.IsNullOrEmpty())
                        {
                            // Argument order here is child, father, sow, as in
                            // InitializeFromBreedingEvent and CheckTattooingFarrowing.
                            BusinessResult<CrossBreed> brCrossBreed = this.InstanceFor(CrossBreedDataProvider.Description).LoadCrossBreed(CurrentNavigationContext.ProductionUnitId.Value,
                                farrowing.ChildBreedId.Value, fatherBreedId.Value, sowBreed.Id);
                            brResult.Merge(brCrossBreed);
                            if (brResult.IsSuccess)
                            {
                                crossBreed = brCrossBreed.Value;
                            }
                        }

                        // Example: females 4, males null and a cross breed with MalesTattooing
                        // false. Females stays 4 and males stays null, so the male columns can
                        // stay closed for that row.
                        if ((crossBreed == null || crossBreed.FemalesTattooing) && farrowing.FemalesTattooingNumber == null)
                        {
                            farrowing.FemalesTattooingNumber = 0;
                        }
                        if ((crossBreed == null || crossBreed.MalesTattooing) && farrowing.MalesTattooingNumber == null)
                        {
                            farrowing.MalesTattooingNumber = 0;
                        }
                    }
                }

                if (brResult.IsSuccess)
                {
                    // Value is set only on success. Sorting by sow, then parity, places each sow's
                    // litters together in parity order.
                    brResult.Value = tattooingFarrowings.OrderBy(item => item.SowId).ThenBy(item => item.Parity).ToList();
                }
            }
            return brResult;
        }

        /// <summary>
        /// Initialisation des totaux après chargement.
        /// </summary>
        protected override void AfterLoad()
        {
            base.AfterLoad();

            // The totals are recomputed over the freshly loaded rows, using the sums registered in
            // InitDataTotal.
            this.CurrentItems.DataTotal.InitTotals(this.CurrentItems);
        }
        #endregion

        #region Validation du formulaire

        /// <summary>
        /// Contrôles avant sauvegarde.
        /// </summary>
        /// <returns>
        /// Vrai : Contrôles valides.
        /// Faux : Contrôles invalides.
        /// </returns>
        protected override bool BeforeSaveExecuted()
        {
            bool resultSave = base.BeforeSaveExecuted();

            // In single add mode the form's row is validated here, because the Validating handler
            // is only attached in list mode.
            if (resultSave && IsSingleAddMode)
            {
                // The return value of CheckBusinessResult becomes the save decision, so a failing
                // check stops the save.
                resultSave = this.CheckBusinessResult(TattooingFarrowingValidation(this.CurrentItems.CurrentItem));
            }

            return resultSave;
        }

        /// <summary>
        /// Valide le formulaire portée dans l'entrée commune.
        /// </summary>
        /// <param name="entityView">Portée à valider.</param>
        /// <returns>Résultats des validations.</returns>
        BusinessResult TattooingFarrowingValidation(TattooingFarrowingView entityView)
        {
            BusinessResult brResult;

            brResult = new BusinessResult();

            // The event checks run first, with breed tests. The rule check is added only when they
            // pass and no row is being filled.
            brResult.Merge(CheckTattooingFarrowing(entityView.BreedingEventId, true));

            //Si la fiche n'est pas en train de se charger et que les validations sur les evenements ne détectent pas d'erreurs.
            if (!States.IsActive(_isLoaded)
                && brResult.IsSuccess)
            {
                // ChangeViolationsPath points the rule's violations at the view. The teat limits
                // and the identification kind come from the default preference context, and the
                // site number is loaded again on every call through _productionUnitSiteNumber.
                brResult.Merge(
                    TattooingFarrowingRule.CheckTattooingFarrowing(
                        PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed,
                        entityView.UpdatingEntity,
                        entityView.CrossBreed,
                        PreferenceLimit.TattooingTeatsNumberMin,
                        PreferenceLimit.TattooingTeatsNumberMax,
                        PreferenceInputFarm.IdentificationKind,
                        true,
                        this._productionUnitSiteNumber
                        ).ChangeViolationsPath(entityView));

                //Le 'MoveViolationOnViewProperties' est indispensable pour faire un vrai CheckBusinessResult() dans l'évènement Validating du formulaire
                entityView.MoveViolationOnViewProperties(brResult);
            }

            return brResult;
        }

        /// <summary>
        /// Gère les contrôles de la portée.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Evénement associé.</param>
        private void TattooingFarrowingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TattooingFarrowing, TattooingFarrowingView> e)
        {
            // Runs per row in list mode and shows the findings on that row.
            e.EntityView.CheckBusinessResult(TattooingFarrowingValidation(e.EntityView));
        }

        #endregion

        #region Communs

        /// <summary>
        /// Texte décrivant la portée (parité et numéro de la truie).
        /// </summary>
        protected override string EntityToText(TattooingFarrowing entity)
        {
            string msg = string.Empty;

            // A null entity is rejected. A sow missing from the cache gives an empty text rather
            // than an exception.
            if (entity == null)
                throw new ArgumentNullException("entity");

            // Looked up by last parity, as in BreedingEventIdProperty_Changed; the text shows that
            // sow's parity and register number.
            TattooingSow sow = this.InstanceFor(TattooingSowDataProvider.Description).LoadTattooingSowLastParity(entity.BreedingEventId);
            if (sow != null)
                msg = ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.ShowDeletingWarning5Bis", sow.Parity, sow.RegisterNo);

            return msg;
        }
        #endregion

        #region Suppression

        /// <summary>
        /// Gets the message du resource depending du nombre d'entities à supprimer
        /// si aucune n'a été supprimée.
        /// </summary>
        protected override string GetNotDeleteOneMessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingNotDeletedOne");
            }
        }

        /// <summary>
        /// Gets the message du resource depending du nombre d'entities à supprimer
        /// si certaines n'ont pas été supprimées.
        /// </summary>
        protected override string GetNotDeleteLimited1MessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingNotDeletedLimited1");
            }
        }

        /// <summary>
        /// Gets the message du resource depending du nombre d'entities à supprimer
        /// si certaines n'ont pas été supprimées.
        /// </summary>
        protected override string GetNotDeleteLimited2MessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingNotDeletedLimited2");
            }
        }

        /// <summary>
        /// Gets the message du resource depending du nombre d'entities à supprimer
        /// si toutes n'ont pas été supprimées.
        /// </summary>
        protected override string GetNotDeleteMoreMessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingNotDeletedMore");
            }
        }

        #endregion

        #region Totaux

        /// <summary>
        /// Ajoute les calculs des totaux sur la grid.
        /// </summary>
        private void InitDataTotal()
        {
            // Fourteen sums are registered by name against view properties, and AfterLoad computes
            // them with InitTotals. A new summed column therefore needs its own line here.
            this.CurrentItems.DataTotal.AddSum("FemalesTattooingNumberSum", TattooingFarrowingView.FemalesTattooingNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("MalesTattooingNumberSum", TattooingFarrowingView.MalesTattooingNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("TattooingNumberSum", TattooingFarrowingView.TattooingNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("LivebornNumberSum", TattooingFarrowingView.LivebornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("TotalBornNumberSum", TattooingFarrowingView.TotalBornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("StillbornNumberSum", TattooingFarrowingView.StillbornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("MummifiedNumberSum", TattooingFarrowingView.MummifiedNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("MaleLivebornNumberSum", TattooingFarrowingView.MaleLivebornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("FemaleLivebornNumberSum", TattooingFarrowingView.FemaleLivebornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("AdoptedNumberSum", TattooingFarrowingView.AdoptedNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("RemovedNumberSum", TattooingFarrowingView.RemovedNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("DeadNumberSum", TattooingFarrowingView.DeadNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("KeptNumberSum", TattooingFarrowingView.KeptNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("WeanedByNumberSum", TattooingFarrowingView.WeanedByNumberProperty.Name);
        }
        #endregion

        #region DataCreation

        /// <summary>
        /// Fonction permettant l'enregistrement d'un élément de type <see cref="TattooingFarrowing"/>.
        /// </summary>
        /// <param name="entity">L'élément à enregistrer.</param>
        protected override BusinessResult Add(TattooingFarrowing entity)
        {
            // Add and Update share one body: both send the litter through
            // UpdateTattooingFarrowing, so a new row and an edited row reach the service the same
            // way.
            if (entity == null)
                throw new ArgumentNullException("entity");

            BusinessResult brResult = new BusinessResult();

            // Skipped while BreedingEventIdProperty_Changed is filling a row. In that case
            // brResult stays the fresh result created above, and the refresh and cache steps run
            // if it reports success.
            if (!States.IsActive(_isLoaded))
            {
                brResult = ServiceProviderHelper<ITattooingService>.Instance.UpdateTattooingFarrowing(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.GetValueOrDefault(), this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), entity).ChangeViolationsPath(this.CurrentItems.CurrentItem);
                // Violations are moved onto the current row's properties so that they show on its
                // cells.
                this.CurrentItems.CurrentItem.MoveViolationOnViewProperties(brResult);
            }

            //En cas de succès, MAJ du cache
            if (brResult.IsSuccess)
            {
                // Every row other than the current one gets tattooingNewLitter recomputed. Only
                // rows flagged _lastLitter or _newLitter search their last tattoo number again,
                // since this save may have changed it.
                foreach (TattooingFarrowingView item in this.CurrentItems)
                {
                    if (!item.BreedingEventId.Equals(this.CurrentItems.CurrentItem.BreedingEventId))
                    {
                        item.tattooingNewLitter = item.FemalesTattooingNumber.GetValueOrDefault() + item.MalesTattooingNumber.GetValueOrDefault() == 0;

                        if (item._lastLitter || item._newLitter)
                        {
                            item.SearchLastNumber(item.CrossBreed, item.FarrowingDate.GetValueOrDefault(), true);
                        }
                    }
                }

                // The cached litter is removed and then re-added, so the cache holds the entity as
                // it was just saved.
                this.InstanceFor(TattooingFarrowingDataProvider.Description).RemoveToCache(new List<Guid> { entity.BreedingEventId });
                this.InstanceFor(TattooingFarrowingDataProvider.Description).AddToCache(entity);
            }
            return brResult;
        }
        #endregion

        #region DataModification

        /// <summary>
        /// Fonction permettant de modifier un élément de type <see cref="TattooingFarrowing"/>.
        /// </summary>
        /// <param name="entity">L'élément à modfier.</param>
        protected override BusinessResult Update(TattooingFarrowing entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            BusinessResult brResult = new BusinessResult();

            if (!States.IsActive(_isLoaded))
            {
                // Same service call, violation handling and cache refresh as Add.
                brResult = ServiceProviderHelper<ITattooingService>.Instance.UpdateTattooingFarrowing(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.GetValueOrDefault(), this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), entity).ChangeViolationsPath(this.CurrentItems.CurrentItem);
                this.CurrentItems.CurrentItem.MoveViolationOnViewProperties(brResult);
            }

            //En cas de succès, MAJ du cache
            if (brResult.IsSuccess)
            {
                foreach (TattooingFarrowingView item in this.CurrentItems)
                {
                    if (!item.BreedingEventId.Equals(this.CurrentItems.CurrentItem.BreedingEventId))
                    {
                        item.tattooingNewLitter = item.FemalesTattooingNumber.GetValueOrDefault() + item.MalesTattooingNumber.GetValueOrDefault() == 0;

                        if (item._lastLitter || item._newLitter)
                        {
                            item.SearchLastNumber(item.CrossBreed, item.FarrowingDate.GetValueOrDefault(), true);
                        }
                    }
                }

                this.InstanceFor(TattooingFarrowingDataProvider.Description).RemoveToCache(new List<Guid> { entity.BreedingEventId });
                this.InstanceFor(TattooingFarrowingDataProvider.Description).AddToCache(entity);
            }
            return brResult;
        }
        #endregion

        #region DataSuppression
        /// <summary>
        /// Fonction permettant de supprimer des éléments de type <see cref="TattooingFarrowing"/>.
        /// </summary>
        /// <param name="entities">Liste des éléments à supprimer.</param>
        protected override BusinessResult<IList<TattooingFarrowing>> Delete(IList<TattooingFarrowing> entities)
        {
            BusinessResult<IList<TattooingFarrowing>> brResult = new BusinessResult<IList<TattooingFarrowing>>();

            // Evaluated before the service call. It is true when any row about to be deleted is
            // flagged _lastLitter, and in that case the remaining rows need their last number
            // searched again.
            bool shouldModifyView = this.CurrentItems.Any(item => entities.Any(tattooingFarrowing => tattooingFarrowing.BreedingEventId.Equals(item.BreedingEventId)) && item._lastLitter);
            
            //Suppression.
            var entityIds = from entity in entities
                            select entity.BreedingEventId;
            
            // entityIds is a deferred LINQ query over entities, enumerated here for the service
            // and again when the cache is cleaned below. The service returns the ids it did not
            // delete.
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<ITattooingService>.Instance.DeleteTattooingFarrowings(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.GetValueOrDefault(), this.CurrentNavigationContext.ProductionUnitId.Value, entityIds.ToList());
            brResult.Merge(brDelete);

            // Refused ids are mapped back to their entities. When the service returns null, Value
            // is not set, and DeleteCommand then treats the result as nothing refused.
            if (brResult.IsSuccess && brDelete.Value != null)
            {
                //Portées qui n'ont pas pu être supprimées.
                brResult.Value = entities.Where(entity => brDelete.Value.Contains(entity.BreedingEventId)).ToList();
            }

            if (brResult.IsSuccess)
            {
                foreach (TattooingFarrowingView view in this.CurrentItems)
                {
                    // Only surviving rows are refreshed, and only if a last litter was among the
                    // deleted ones.
                    if (shouldModifyView && !entities.Any(item => item.BreedingEventId.Equals(view.BreedingEventId)))
                    {
                        view.tattooingNewLitter = view.FemalesTattooingNumber.GetValueOrDefault() + view.MalesTattooingNumber.GetValueOrDefault() == 0;
                        view.SearchLastNumber(view.CrossBreed, view.FarrowingDate.GetValueOrDefault(), true);
                    }
                }

                // Only ids that were really deleted leave the cache; litters the service refused
                // stay cached.
                this.InstanceFor(TattooingFarrowingDataProvider.Description).RemoveToCache(entityIds.Where(entity => brDelete.Value == null || !brDelete.Value.Contains(entity)).ToList());
            }

            return brResult;
        }
        #endregion


    }
}
