/*
 * Drives an input list screen for farrowing and weaning records, and connects its filter module,
 * lookups, notifiers and view property events to this module's handlers. Default values are
 * fetched from a service for the current production unit and user, kept in InputDefaultValue and
 * SowToFarrowParamsDefaultValue, and copied into each new row together with three sets of remark
 * values. Applying or clearing a filter first asks the manager to save; only if that returns true
 * is the list reloaded or emptied. A navigation context change clears the filter and reloads the
 * defaults for the new context.
 */
using System;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    public partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, 
        InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView>
    {        
        #region Modules

        /// <summary>
        /// Resolved through InstanceFor with the filter description on each access; OnInitialized
        /// and OnNavigationContextChanged both reach the filter only through this property.
        /// </summary>
        public FilterPeriodModule FilterModule => 
            InstanceFor<FilterPeriodModule>(FilterPeriodModule.Description);

        private void FilterModule_ApplyFilters(
            object sender, EventArgs e)
        {
            // Manager is cast to UIModuleManager, so a manager of another type throws
            // InvalidCastException here. When SaveExecutedDefault returns false, the rows already
            // shown are kept and nothing is reloaded.
            if (((UIModuleManager)Manager).SaveExecutedDefault(this))
                Manager.LoadExecutedDefault(this);
        }

        private void FilterModule_ClearFilters(
            object sender, EventArgs e)
        {
            if (((UIModuleManager)Manager).SaveExecutedDefault(this))
            {
                // Clearing the filter loads an empty list rather than unfiltered data, so the grid
                // stays blank until a filter is applied.
                var emptyList = new System.Collections.Generic.List<BreedingFarrowingWeaning>();
                CurrentEntities.LoadFrom(emptyList);		
            }
        }

        protected override void OnNavigationContextChanged()
        {
            // The filter is cleared before the defaults are reloaded; LoadDefaultValues then reads
            // the production unit and user from the new CurrentNavigationContext.
            FilterModule.ClearFiltersCommand.Execute(null);			
            LoadDefaultValues();
        }
        #endregion

        #region Properties	

        #region BreedingPreferences

        /// <summary>
        /// Static, so one descriptor is shared by every module instance; the static constructor
        /// attaches its Changed handler exactly once for the type.
        /// </summary>
        private static readonly
            UIContextValueProperty<ListOfEntities<BreedingFarrowingWeaning>,
                InputBreedingFarrowingWeaningModule, BreedingPreferenceContext>
            _breedingPreferenceContextProperty =
                new UIContextValueProperty<ListOfEntities<BreedingFarrowingWeaning>,
                    InputBreedingFarrowingWeaningModule, BreedingPreferenceContext>(
                    "BreedingPreferenceContext");

        public static readonly ViewValueProperty<InputBreedingFarrowingWeaningModule, Boolean>
            BreedingPreferenceContextChangedProperty =
                new ViewValueProperty<InputBreedingFarrowingWeaningModule,
                    Boolean>("BreedingPreferenceContextChanged");

        private static readonly State _changeRegisterNo = new State("ChangeRegisterNo");
        #endregion

        #region DefaultValues
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");

        /// <summary>
        /// Binds the command name to the static execute method; the same pattern is used for each
        /// command property below.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> DefaultValueCommandProperty = new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);
        #endregion

        #region CareerSheetPreview
        public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);
        #endregion

        #region PigletsMortalities
        private static readonly State _isOpenInputPigletMortaliesForm = new State("IsOpenDefaultValueForm");

        /// <summary>
        /// Besides its command name, this command is also bound to the F4 key gesture.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> PigletsMortalitiesCommandProperty = 
            new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("PigletsMortalitiesCommand", 
                        PigletsMortalitiesCommandProperty_Execute, 
                        new ExtendedKeyGesture(Key.F4));
        #endregion

		#region MassiveSowAction
		public static readonly State PreLoadState = new State("PreLoad");

		#region SowsToFarrow
		public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> SowsToFarrowCommandProperty =
			new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("SowsToFarrowCommand",
				SowsToFarrowCommandProperty_Execute);
		#endregion

		#region SowsBatch
		public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> SowsBatchCommandProperty =
			new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("SowsBatchCommand",
				SowsBatchCommandProperty_Execute);
	    #endregion

		#region OtherSelection
		public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> OtherSelectionCommandProperty =
			new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("OtherSelectionCommand",
				OtherSelectionCommandProperty_Execute);
		#endregion

		#region InputDelay
		public static readonly ViewCommandProperty<InputBreedingFarrowingWeaningModule> SowInputDelayCommandProperty =
			new ViewCommandProperty<InputBreedingFarrowingWeaningModule>("SowInputDelayCommand",
				SowInputDelayCommandProperty_Execute);
        #endregion
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The only constructor option passed is EnableNavigation, which is what makes
        /// OnNavigationContextChanged relevant.
        /// </summary>
        public InputBreedingFarrowingWeaningModule() 
            : base(POModuleOptions.EnableNavigation)
        {
        }

        #region GestionProperties

        /// <summary>
        /// Runs once per type, so the handlers attached here are static methods and stay attached
        /// for every instance.
        /// </summary>
        static InputBreedingFarrowingWeaningModule()
        {
            LookupSowsGroupModule.LookupEvents[
                InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.SowsGroupIdsProperty]
            .Initialize += SowsGroupLookup_Initialize;
                
            _breedingPreferenceContextProperty.Changed 
                += _breedingPreferenceContextProperty_Changed;
        }


        /// <summary>
        /// Initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            // These handlers are attached to static view descriptors from instance code, so each
            // run of OnInitialized adds another subscription.
            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.BreedingFarrowingWeaningViewInstance.SetDefaultValues += BreedingFarrowingWeaningViewInstance_SetDefaultValues;
            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.BreedingFarrowingWeaningViewInstance.PreviewEdit += BreedingFarrowingWeaningViewInstance_PreviewEdit;

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.SowIdProperty.Changing
                += SowIdProperty_Changing;

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.SowIdProperty.Changed += SowIdProperty_Changed;			

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.LivebornNumberProperty.Changed += LivebornNumberProperty_Changed;

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingDateProperty.Changing += FarrowingDateProperty_Changing;			
			InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingDateProperty.Changed += FarrowingDateProperty_Changed;

			LookupThirdModule.LookupEvents[InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingOperatorIdProperty
				].Initialize += ThirdLookup_Initialize;


            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingLocalizationIdProperty.Changing 
                += FarrowingLocalizationIdProperty_Changing;

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.WeanedByNumberProperty.Changed += WeanedByNumberProperty_Changed;

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.WeaningLocalizationIdProperty.Changing += WeaningLocalizationIdProperty_Changing;

            LookupThirdModule.LookupEvents[InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.WeaningOperatorIdProperty
                ].Initialize += ThirdLookup_Initialize;
                
            // The filter events are hooked before LoadDefaultValues and OpenDefaultValue run, so
            // both handlers are already in place when the screen opens.
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;

            // Defaults must be loaded before OpenDefaultValue is called and before any new row is
            // created, because BreedingFarrowingWeaningViewInstance_SetDefaultValues copies them
            // into each new entity.
            LoadDefaultValues();

			// The business result of opening the default value form is passed to
			// CheckBusinessResult rather than ignored.
			CheckBusinessResult(OpenDefaultValue(this));

            InitDataTotal();

            ((UIModuleManager)Manager).AfterSaveExecuted += Manager_AfterSaveExecuted;


            InstanceFor<UINotifier<UINotifierAddedEventArgs<PigletMortality>>>(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription)
                .Notified += AddPigletMortality_Notified;

            InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription)
                .Notified += AddRemark_Notified;

            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription)
                .Notified += AddThird_Notified;

            // The base initialization runs last, after every subscription and the default values
            // are in place.
            base.OnInitialized();
        }

        private void BreedingFarrowingWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView> e)
        {
            // The defaults are copied first, and the remark values are built afterwards, so the
            // remark objects set below replace any remark values that the copy may have set.
            CopyDefaultValue(e.NewEntity);
            InitializeRemarkValues(e.NewEntity);
        }

        /// <summary>
        /// Builds three remark value sets: farrowing/farrowing, farrowing/weaning and
        /// litter/weaning. The previewed values for each pair are then loaded and merged in that
        /// order.
        /// </summary>
        private void InitializeRemarkValues(BreedingFarrowingWeaning entity)
        {
            entity.FarrowingRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Farrowing,
                SubConceptKind = RemarkSubConceptKind.Farrowing
            };
            entity.WeaningRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Farrowing,
                SubConceptKind = RemarkSubConceptKind.Weaning
            };
            entity.PigletsRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Litter,
                SubConceptKind = RemarkSubConceptKind.Weaning
            };

            var remarkValuesPreviewedResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.Farrowing);
            // The loads are chained. If the first result fails its check, the weaning and litter
            // sets keep only their concept and sub-concept kinds, and the later loads are not
            // attempted.
            if (CheckBusinessResult(remarkValuesPreviewedResult))
            {
                RemarkValuesView.CompleteRemarkValues(entity.FarrowingRemarkValues, remarkValuesPreviewedResult.Value);

                remarkValuesPreviewedResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.Weaning);
                if (CheckBusinessResult(remarkValuesPreviewedResult))
                {
                    RemarkValuesView.CompleteRemarkValues(entity.WeaningRemarkValues, remarkValuesPreviewedResult.Value);

                    remarkValuesPreviewedResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                        .LoadRemarkValuesPreviewed(RemarkConceptKind.Litter, RemarkSubConceptKind.Weaning);
                    if (CheckBusinessResult(remarkValuesPreviewedResult))
                        RemarkValuesView.CompleteRemarkValues(entity.PigletsRemarkValues, remarkValuesPreviewedResult.Value);            
                }
            }
        }

        /// <summary>
        /// After every save, each current item is re-initialized from the preferences, so rows
        /// start from preference values again once a save completes.
        /// </summary>
        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            foreach (var batch in CurrentItems)
            {
                batch.InitializeValuesWithPreference();
            }

        }
        #endregion

		#region DefaultValues
		private void LoadDefaultValues()
        {
            // InputDefaultValue is reset to a fresh object first, so a failed or empty service
            // result leaves blank defaults rather than the previous context's.
            // SowToFarrowParamsDefaultValue is not reset, so it keeps its earlier value when the
            // service returns none.
            InputDefaultValue = new DefaultValueBreedingFarrowingWeaning();

            // The service call is keyed by the production unit of the current navigation context
            // and by its user id.
            var breedingFarrowingWeaningResult = ServiceProviderHelper<IBreedingFarrowingWeaningService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
            // The cast to object makes this a reference null check that bypasses any overloaded
            // equality operator on the result type; the same idiom is used for the two members
            // below.
            if (CheckBusinessResult(breedingFarrowingWeaningResult) && (object)breedingFarrowingWeaningResult.Value != null)
            {
                var breedingFarrowingWeaningLoaded = breedingFarrowingWeaningResult.Value;
                if ((object)breedingFarrowingWeaningLoaded.DefaultValueBreedingFarrowingWeaning != null)
                {
                    // The loaded defaults replace the fresh object only when the service actually
                    // returned them.
                    InputDefaultValue = breedingFarrowingWeaningLoaded.DefaultValueBreedingFarrowingWeaning;
                }
                if ((object)breedingFarrowingWeaningLoaded.SowToFarrowParams != null)
                {
                    // SowToFarrowParamsDefaultValue is assigned only when the loaded result
                    // carries parameters; otherwise the earlier value remains.
                    SowToFarrowParamsDefaultValue =
                        breedingFarrowingWeaningLoaded.SowToFarrowParams;
                }
            }
        }
        #endregion
        #endregion
    }
}
