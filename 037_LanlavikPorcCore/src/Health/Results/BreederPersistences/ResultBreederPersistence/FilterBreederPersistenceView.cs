using System;
using System.Collections.Generic;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences.ResultBreederPersistence
{
    /// <summary>
    ///  Vue des filtres pour la persistance des reproducteurs
    /// </summary>
    public partial class FilterBreederPersistenceView : EntityViewBase<FilterBreederPersistence>
    {
        #region Valeurs de l'activité

        /// <summary>
        ///  Id du dernier événement (sur les détails)
        /// </summary>
        public static readonly ViewBase<FilterBreederPersistence>.ViewValueProperty<FilterBreederPersistenceView, Int32?>
                                LastEventIdProperty = new ViewBase<FilterBreederPersistence>.ViewValueProperty<FilterBreederPersistenceView, Int32?>(
                                                                                "LastEventId",
                                                                                ViewPropertyOptions.NotifyPropertyChanged);

        /// <summary>
        ///  Id du dernier événement (sur les détails)
        /// </summary>
        public Int32? LastEventId
        {
            get { return this.GetValue(LastEventIdProperty); }
            set { this.SetValue(LastEventIdProperty, value); }
        }
        #endregion

        #region CurrentNavigationContext

        /// <summary>
        /// Retourne le contexte de navigation
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get { return this.Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        #endregion

        #region Valeurs composites

        /// <summary>
        ///  Indicateur de sélection "Depuis le dernier evénement"
        /// </summary>
        public static readonly ViewBase<FilterBreederPersistence>.ViewValueProperty<FilterBreederPersistenceView, Boolean>
                            SinceEventProperty = new ViewBase<FilterBreederPersistence>.ViewValueProperty<FilterBreederPersistenceView, Boolean>(
                                                                                "SinceEvent",
                                                                                ViewPropertyOptions.NotifyPropertyChanged);

        /// <summary>
        ///  Indicateur de sélection "Depuis .. jusqu'à .."
        /// </summary>
        public static readonly ViewBase<FilterBreederPersistence>.ViewValueProperty<FilterBreederPersistenceView, Boolean>
                            FromToEventProperty = new ViewBase<FilterBreederPersistence>.ViewValueProperty<FilterBreederPersistenceView, Boolean>(
                                                                                "FromToEvent",
                                                                                ViewPropertyOptions.NotifyPropertyChanged);

        /// <summary>
        ///  Indicateur de sélection "Depuis le dernier evénement"
        /// </summary>
        public Boolean SinceEvent
        {
            get { return this.GetValue(SinceEventProperty); }
            set { this.SetValue(SinceEventProperty, value); }
        }

        /// <summary>
        ///  Indicateur de sélection "Depuis .. jusqu'à .."
        /// </summary>
        public Boolean FromToEvent
        {
            get { return this.GetValue(FromToEventProperty); }
            set { this.SetValue(FromToEventProperty, value); }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        ///  Constructeur statique
        /// </summary>
        static FilterBreederPersistenceView()
        {
            #region Options sur les propriétés

            ResultDateProperty.Changing          += ResultDateProperty_Changing;
            LastEventDaysProperty.MaxLength       = 3;
            LastEventDaysProperty.FilterChar      = "-";
            LastEventDaysProperty.FilterCharMode  = FilterCharMode.AllForthPositions;
            LastEventDaysProperty.MinValue        = 0;

            POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ParityMaxProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

            LookupOperatorModule.LookupEvents[OperatorParityProperty].Initialize += OperatorParityLookup_Initialize;

            SinceEventProperty.Changed           += SinceEventProperty_Changed;

            FromToEventProperty.Changed          += FromToEventProperty_Changed;

            OperatorParityProperty.Changed       += OperatorParityProperty_Changed;
            #endregion

            #region Gestionnaires d'événements

            FilterBreederPersistenceViewInstance.Validating   += FilterBreederPersistenceViewInstance_Validating;

            // Attached once for the type; each handler runs on the filter view that raised the event.
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += OnBatchLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += OnSowsGroupLookup_Initialize;

            LastEventIdProperty.Changed += OnLastEventIdProperty_Changed;
            #endregion
        }

        private static void OnBatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            ((FilterBreederPersistenceView)sender).BatchLookup_Initialize(sender, e);
        }

        private static void OnSowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            ((FilterBreederPersistenceView)sender).SowsGroupLookup_Initialize(sender, e);
        }

        private static void OnLastEventIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<FilterBreederPersistence, FilterBreederPersistenceView, Int32?> e)
        {
            e.EntityView.LastEventIdProperty_Changed(sender, e);
        }



        #region EntityViewCodeDomGenerator

        #region FilterBreederPersistenceViewInstance

        /// <summary>
        /// Instance du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterBreederPersistence, FilterBreederPersistenceView> FilterBreederPersistenceViewInstance = new EntityInstanceProperty<FilterBreederPersistence, FilterBreederPersistenceView>();

        #endregion

        #region ProductionUnitIdProperty

        /// <summary>
        /// Identifiant de la propriété 'ProductionUnitId' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// La propriété 'ProductionUnitId'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }

        #endregion

        #region ResultDateProperty

        /// <summary>
        /// Identifiant de la propriété 'ResultDate' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.DateTime>> ResultDateProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.DateTime>>("ResultDate");

        /// <summary>
        /// La propriété 'ResultDate'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> ResultDate
        {
            get
            {
                return this.GetValue(ResultDateProperty);
            }
            set
            {
                this.SetValue(ResultDateProperty, value);
            }
        }

        #endregion

        #region LastEventKindProperty

        /// <summary>
        /// Identifiant de la propriété 'LastEventKind' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("LastEventKind");

        /// <summary>
        /// La propriété 'LastEventKind'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind LastEventKind
        {
            get
            {
                return this.GetValue(LastEventKindProperty);
            }
            set
            {
                this.SetValue(LastEventKindProperty, value);
            }
        }

        #endregion

        #region LastEventNatureProperty

        /// <summary>
        /// Identifiant de la propriété 'LastEventNature' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("LastEventNature");

        /// <summary>
        /// La propriété 'LastEventNature'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature LastEventNature
        {
            get
            {
                return this.GetValue(LastEventNatureProperty);
            }
            set
            {
                this.SetValue(LastEventNatureProperty, value);
            }
        }

        #endregion

        #region LastEventMinProperty

        /// <summary>
        /// Identifiant de la propriété 'LastEventMin' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.DateTime>> LastEventMinProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.DateTime>>("LastEventMin");

        /// <summary>
        /// La propriété 'LastEventMin'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventMin
        {
            get
            {
                return this.GetValue(LastEventMinProperty);
            }
            set
            {
                this.SetValue(LastEventMinProperty, value);
            }
        }

        #endregion

        #region LastEventMaxProperty

        /// <summary>
        /// Identifiant de la propriété 'LastEventMax' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.DateTime>> LastEventMaxProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.DateTime>>("LastEventMax");

        /// <summary>
        /// La propriété 'LastEventMax'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventMax
        {
            get
            {
                return this.GetValue(LastEventMaxProperty);
            }
            set
            {
                this.SetValue(LastEventMaxProperty, value);
            }
        }

        #endregion

        #region LastEventDaysProperty

        /// <summary>
        /// Identifiant de la propriété 'LastEventDays' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Int32>> LastEventDaysProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Int32>>("LastEventDays");

        /// <summary>
        /// La propriété 'LastEventDays'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> LastEventDays
        {
            get
            {
                return this.GetValue(LastEventDaysProperty);
            }
            set
            {
                this.SetValue(LastEventDaysProperty, value);
            }
        }

        #endregion

        #region OperatorParityProperty

        /// <summary>
        /// Identifiant de la propriété 'OperatorParity' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>> OperatorParityProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>>("OperatorParity");

        /// <summary>
        /// La propriété 'OperatorParity'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator> OperatorParity
        {
            get
            {
                return this.GetValue(OperatorParityProperty);
            }
            set
            {
                this.SetValue(OperatorParityProperty, value);
            }
        }

        #endregion
        
        #region ParityProperty

        /// <summary>
        /// Identifiant de la propriété 'Parity' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Int32>> ParityProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Int32>>("Parity");

        /// <summary>
        /// La propriété 'Parity'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Parity
        {
            get
            {
                return this.GetValue(ParityProperty);
            }
            set
            {
                this.SetValue(ParityProperty, value);
            }
        }

        #endregion

        #region ParityMaxProperty

        /// <summary>
        /// Identifiant de la propriété 'ParityMax' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Int32>> ParityMaxProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Int32>>("ParityMax");

        /// <summary>
        /// La propriété 'ParityMax'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> ParityMax
        {
            get
            {
                return this.GetValue(ParityMaxProperty);
            }
            set
            {
                this.SetValue(ParityMaxProperty, value);
            }
        }

        #endregion
        
        #region BatchIdProperty

        /// <summary>
        /// Identifiant de la propriété 'BatchId' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Guid>>("BatchId");

        /// <summary>
        /// La propriété 'BatchId'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return this.GetValue(BatchIdProperty);
            }
            set
            {
                this.SetValue(BatchIdProperty, value);
            }
        }

        #endregion
        
        #region SowsGroupIdsProperty

        /// <summary>
        /// Identifiant de la propriété 'SowsGroupIds' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// La propriété 'SowsGroupIds'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue(SowsGroupIdsProperty, value);
            }
        }

        #endregion

        #region LocalizationIdsProperty

        /// <summary>
        /// Identifiant de la propriété 'LocalizationIds' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Guid>("LocalizationIds");

        /// <summary>
        /// La propriété 'LocalizationIds'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get
            {
                return this.GetValue(LocalizationIdsProperty);
            }
            set
            {
                this.SetValue(LocalizationIdsProperty, value);
            }
        }

        #endregion

        #region ToCullProperty

        /// <summary>
        /// Identifiant de la propriété 'ToCull' du 'FilterBreederPersistenceView'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Boolean>> ToCullProperty = new EntityValueProperty<FilterBreederPersistence, FilterBreederPersistenceView, System.Nullable<System.Boolean>>("ToCull");

        /// <summary>
        /// La propriété 'ToCull'.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> ToCull
        {
            get
            {
                return this.GetValue(ToCullProperty);
            }
            set
            {
                this.SetValue(ToCullProperty, value);
            }
        }

        #endregion
        
        #endregion
        #endregion
        
        #region Gestionnaires d'événements des valeurs composites

        /// <summary>
        /// Gestionnaire appelé à l'initialisation de la liste des opérateurs de comparaison
        /// </summary>
        private static void OperatorParityLookup_Initialize(Object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator>() {
                            CompareOperator.Equal, CompareOperator.NotEqual,
                            CompareOperator.Between /*[entre x et y]*/, 
                            CompareOperator.LowerThan, CompareOperator.GreaterThan, 
                            CompareOperator.LowerOrEqualThan, CompareOperator.GreaterOrEqualThan/*[supérieur ou égal à x]*/};
        }

        void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.Used = true;
            e.Params.Sort = true; //=> Trier par ordre de lot
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            //Uniquement les groupes actifs
            e.Params.IsActive = true;
            e.Params.ProductionUnitId = this.ProductionUnitId;
        }



        /// <summary>
        /// Gestionnaire appelé quand la date de résultat change
        /// </summary>
        private static void ResultDateProperty_Changing(Object sender, UpdatablePropertyChangingEventArgs<FilterBreederPersistence, FilterBreederPersistenceView, DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }


        /// <summary>
        /// Gestionnaire appelé quand une instance du filtre événement change
        /// </summary>
        private void LastEventIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<FilterBreederPersistence, FilterBreederPersistenceView, Int32?> e)
        {
            if (e.CurrentValue != null)
            {
                var eventKindNature = this.Module.InstanceFor(BreedingEventKindNatureDataProvider.Description).LoadBreedingEventKindNature(e.CurrentValue);
                this.LastEventKind = eventKindNature.Kind;
                this.LastEventNature = eventKindNature.Nature;
            }
            else
            {
                this.LastEventKind = BreedingEventKind.None;
                this.LastEventNature = BreedingEventNature.None;
            }

            if (this.LastEventKind == BreedingEventKind.None)
            {
                e.EntityView.LastEventMin = null;
                e.EntityView.LastEventMax = null;
                e.EntityView.LastEventDays = null;
                e.EntityView.SinceEvent = false;
                e.EntityView.FromToEvent = false;
            }
        }

        /// <summary>
        /// Gestionnaire appelé quand l'indicateur "Depuis le dernier événement" change
        /// </summary>
        private static void SinceEventProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<FilterBreederPersistence, FilterBreederPersistenceView, Boolean> e)
        {
            if (e.CurrentValue)
            {
                e.EntityView.FromToEvent = false;
            }
            else
            {
                e.EntityView.LastEventDays = null;
            }
        }




        /// <summary>
        /// Gestionnaire appelé quand l'indicateur "Depuis .. jusqu'à .." sur le dernier événement change
        /// </summary>
        private static void FromToEventProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<FilterBreederPersistence, FilterBreederPersistenceView, Boolean> e)
        {
            if (e.CurrentValue)
            {
                e.EntityView.SinceEvent = false;
            }
            else
            {
                e.EntityView.LastEventMin = null;
                e.EntityView.LastEventMax = null;
            }
        }



        /// <summary>
        /// Gestionnaire appelé quand une instance de l'opérateur de comparaison "Parité" change
        /// </summary>
        private static void OperatorParityProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<FilterBreederPersistence, FilterBreederPersistenceView, CompareOperator?> e)
        {
            e.EntityView.ParityMax = null; //Plus utilisé, on remet à null
            if (e.CurrentValue == null)
            {
                e.EntityView.Parity = null; //Plus de valeurs, on ne filtre plus sur rien
            }
        }
        #endregion

        #region Gestionnaires d'événements des propriétés portées par l'instance de la vue

        /// <summary>
        /// Gestionnaire déclenché quand la validation est déclenchée
        /// </summary>
        private static void FilterBreederPersistenceViewInstance_Validating(Object sender, EntityInstancePropertyValidatingEventArgs<FilterBreederPersistence, FilterBreederPersistenceView> e)
        {
            BusinessResult result = new BusinessResult();

            #region Validation... sur les champs renseignés seulement

            // Date de résultat doit être renseignée
            if (e.EntityView.ResultDate == null)
            {
                result.AddError(() => e.EntityView.ResultDate,
                    BusinessErrorKindsCore.Health.ResultDateEmpty, "Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.ResultDateEmpty");
            }
            // La date de dernier événement min doit être inférieure à la date max
            if (e.EntityView.LastEventMax != null && DateHelper.IsGreaterThan(e.EntityView.LastEventMin, e.EntityView.LastEventMax, DateComparisonType.DateAndHour))
            {
                result.AddError(() => e.EntityView.LastEventMax,
                    BusinessErrorKindsCore.EndDateStartDateInvalid, "Core.Breeding.Controls.Errors.EndDateStartDateInvalid");
            }

            // Un opérateur de parité doit être sélectionné => il doit y avoir une parité
            if (e.EntityView.OperatorParity != null && e.EntityView.Parity == null)
            {
                result.AddError(() => e.EntityView.Parity,
                    BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }

            // Si l'opérateur est "entre x et y", il doit y avoir des parités min ET max
            if (e.EntityView.OperatorParity == CompareOperator.Between && e.EntityView.ParityMax == null)
            {
                result.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }

            // Si l'opérateur de parité est "entre x et y", alors la parité de fin doit être supérieure à la parité de début
            if (e.EntityView.OperatorParity == CompareOperator.Between && e.EntityView.Parity > e.EntityView.ParityMax)
            {
                result.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityInvalid,
                                "Core.Breeding.Controls.Errors.ParityInvalid");
            }
            #endregion

            e.EntityView.CheckBusinessResult(result);
        }
        #endregion
    }
}
