using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.CodeDom.Compiler;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Media;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;

using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule {
    public class BatchView : EntityViewBase<Batch> {
        #region Business Properties

        public static readonly ViewValueProperty<BatchView, DateTime> CoveringDateProperty = new ViewValueProperty<BatchView, DateTime>("CoveringDate", ViewPropertyOptions.Synchronized);
        public static readonly ViewValueProperty<BatchView, DateTime> FarrowingDateProperty = new ViewValueProperty<BatchView, DateTime>("FarrowingDate", ViewPropertyOptions.Synchronized);

        /// <summary>
        /// Retourne le context de navigation courant.
        /// </summary>
        public NavigationContext CurrentNavigationContext {
            get {
                return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        public PreferenceAverageValue PreferenceAverageValue {
            get {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(
                    CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public PreferenceBatchesManagement PreferenceBatchesManagement {
            get {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(
                    CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        #region Début couvertures

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime CoveringDate {
            get {
                return this.GetValue(CoveringDateProperty);
            }
            set {
                this.SetValue(CoveringDateProperty, value);
            }
        }

		#endregion

		#region Début mises bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime FarrowingDate {
            get {
                return this.GetValue(FarrowingDateProperty);
            }
            set {
                this.SetValue(FarrowingDateProperty, value);
            }
        }

		#endregion

		/// <summary>
		/// Texte affiché par le tooltip de la date des couvertures.
		/// </summary>
		public string CoveringDateToolTip {
            get {
                return this.CoveringDate.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat);
            }
        }

        /// <summary>
        /// Texte affiché par le tooltip de la colone des dates des mises bas.
        /// </summary>
        public string FarrowingDateToolTip {
            get {
                return this.FarrowingDate.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat);
            }
        }
        /// <summary>
        /// Texte affiché par le tooltip de la colone des dates de sevrage.
        /// </summary>
        public string WeaningDateToolTip {
            get {
                return this.WeaningDate.Value.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat);
            }
        }

        /// <summary>
        /// Gestion  de la couleur de la ligne selon la parité du numéro de séquence.
        /// </summary>
        public Brush Background {
            get {
                if (this.SequenceNo % 2 == 0) {
                    return ExtendedColors.UnderlinePastelGreen;
                } else {
                    return ExtendedColors.UnderlinePastelBlue;
                }
            }
        }

        private StatesManager _stateManager;
        /// <summary>
        /// StateManager géré par BatchView.
        /// </summary>
        public StatesManager StatesManager {
            get {
                if (_stateManager == null) {
                    _stateManager = new StatesManager();
                }
                return _stateManager;
            }
            set {
                _stateManager = value;
            }
        }

        private State _batchDateChangeState;
        /// <summary>
        /// State lié au calcul des dates de couvertures et mises bas.
        /// </summary>
        public State BatchDateChangeState {
            get {
                if (_batchDateChangeState == null) {
                    _batchDateChangeState = new State("BatchDateChangeState");
                }
                return _batchDateChangeState;
            }
            set {
                _batchDateChangeState = value;
            }
        }

        #endregion

        #region Constructors

        public BatchView() {
            BatchViewInstance.Initialized += this.BatchViewInstance_Initialized;

            CoveringDateProperty.Changed += this.CoveringDateProperty_Changed;
            FarrowingDateProperty.Changed += this.FarrowingDateProperty_Changed;
            WeaningDateProperty.Changed += this.WeaningDateProperty_Changed;
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.BatchNumber);
        }

        /// <summary>
        /// A l'initialisation on repercuté la date d'événement sur les dates couvertures et mises bas. 
        /// </summary>
        void BatchViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Lanlavik.Porc.Core.Breeding.Batches.Batch, BatchView> e) {
            if (this.EventDate.HasValue && this.Module != null) {
                Int32 coveringFarrowingAverageValue = this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
                Int32 averageAgeInTheWeaning = this.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();

                switch (this.PreferenceBatchesManagement.BatchesManagementMode) {
                    case BatchesManagementMode.NoManagement:
                        // Pas de calcul en automatique, les dates ne sont pas impactées s'il n'y en a pas englobantes.
                        break;
                    case BatchesManagementMode.SowFarrowing:
                        this.CoveringDate = BatchRule.GetCoveringDate(BreedingEventKind.Weaning, coveringFarrowingAverageValue, averageAgeInTheWeaning, this.EventDate.Value);
                        this.FarrowingDate = BatchRule.GetFarrowingDate(BreedingEventKind.Weaning, coveringFarrowingAverageValue, averageAgeInTheWeaning, this.EventDate.Value);
                        break;
                    case BatchesManagementMode.CoveringFarrowing:
                        this.CoveringDate = this.EventDate.Value;
                        this.FarrowingDate = BatchRule.GetFarrowingDate(BreedingEventKind.Covering, coveringFarrowingAverageValue, averageAgeInTheWeaning, this.EventDate.Value);
                        break;
                    case BatchesManagementMode.CoveringFarrowingSowFarrowing:
                        this.CoveringDate = BatchRule.GetCoveringDate(BreedingEventKind.Farrowing, coveringFarrowingAverageValue, averageAgeInTheWeaning, this.EventDate.Value);
                        this.FarrowingDate = this.EventDate.Value;
                        break;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// On active l'état de calcul pour éviter les redondances de mise a jour des dates.
        /// </summary>
        void CoveringDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Batches.Batch, BatchView, System.DateTime> e) {
            if (!e.EntityView.StatesManager.IsActive(e.EntityView.BatchDateChangeState)) {
                this.StatesManager.Include(this.BatchDateChangeState);
                this.BatchDateCompute(BreedingEventKind.Covering, e.CurrentValue);
                this.EventDate = e.CurrentValue;
                this.StatesManager.Exclude(this.BatchDateChangeState);
            }

        }
        /// <summary>
        /// On active l'état de calcul pour éviter les redondances de mise a jour des dates.
        /// </summary>
        void FarrowingDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Batches.Batch, BatchView, System.DateTime> e) {
            if (!e.EntityView.StatesManager.IsActive(e.EntityView.BatchDateChangeState)) {
                this.StatesManager.Include(this.BatchDateChangeState);
                this.BatchDateCompute(BreedingEventKind.Farrowing, e.CurrentValue);
                this.EventDate = e.CurrentValue;
                this.StatesManager.Exclude(this.BatchDateChangeState);
            }
        }
        /// <summary>
        /// On active l'état de calcul pour éviter les redondances de mise a jour des dates.
        /// </summary>
        void WeaningDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Batches.Batch, BatchView, Nullable<DateTime>> e) {
            if (!e.EntityView.StatesManager.IsActive(e.EntityView.BatchDateChangeState)) {
                this.StatesManager.Include(this.BatchDateChangeState);
                this.BatchDateCompute(BreedingEventKind.Weaning, e.CurrentValue.Value);
                this.EventDate = e.CurrentValue;
                this.StatesManager.Exclude(this.BatchDateChangeState);
            }
        }


        /// <summary>
        /// Mise à jour des dates couvertures, mises bas et sevrage.
        /// </summary>
        public void BatchDateCompute(BreedingEventKind breedingEventKind, DateTime eventDate) {
            Int32 coveringFarrowingAverageValue = this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
            Int32 averageAgeInTheWeaning = this.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();

            this.BeginEdit();
            this.CoveringDate = BatchRule.GetCoveringDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, eventDate);
            this.FarrowingDate = BatchRule.GetFarrowingDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, eventDate);
            this.WeaningDate = BatchRule.GetWeaningDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, eventDate);
        }

        #endregion

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView> BatchViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView>();

		#region Identifiant du lot de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id {
            get {
                return this.GetValue(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }

		#endregion

		#region Nom du lot de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.String> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.String>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name {
            get {
                return this.GetValue(NameProperty);
            }
            set {
                this.SetValue(NameProperty, value);
            }
        }

		#endregion

		#region Date d'événement

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> EventDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("EventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> EventDate {
            get {
                return this.GetValue(EventDateProperty);
            }
            set {
                this.SetValue(EventDateProperty, value);
            }
        }

		#endregion

		#region Groupe de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.Byte> GroupNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.Byte>("GroupNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public byte GroupNo {
            get {
                return this.GetValue(GroupNoProperty);
            }
            set {
                this.SetValue(GroupNoProperty, value);
            }
        }

		#endregion

		#region Nombre de couvertures

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> NumberOfCoveringProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("NumberOfCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> NumberOfCovering {
            get {
                return this.GetValue(NumberOfCoveringProperty);
            }
            set {
                this.SetValue(NumberOfCoveringProperty, value);
            }
        }

		#endregion

		#region Nombre de mises bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> NumberOfFarrowingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("NumberOfFarrowing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> NumberOfFarrowing {
            get {
                return this.GetValue(NumberOfFarrowingProperty);
            }
            set {
                this.SetValue(NumberOfFarrowingProperty, value);
            }
        }

		#endregion

		#region Nombre de sevrages

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> NumberOfWeaningProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("NumberOfWeaning");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> NumberOfWeaning {
            get {
                return this.GetValue(NumberOfWeaningProperty);
            }
            set {
                this.SetValue(NumberOfWeaningProperty, value);
            }
        }

		#endregion

		#region Code chiffré sur deux chiffres du lot de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Byte>> Figure99Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Byte>>("Figure99");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<byte> Figure99 {
            get {
                return this.GetValue(Figure99Property);
            }
            set {
                this.SetValue(Figure99Property, value);
            }
        }

		#endregion

		#region Code chiffré sur trois chiffres du lot de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> Figure999Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("Figure999");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> Figure999 {
            get {
                return this.GetValue(Figure999Property);
            }
            set {
                this.SetValue(Figure999Property, value);
            }
        }

		#endregion

		#region Code lettré du lot de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.String> LetterProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, System.String>("Letter");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Letter {
            get {
                return this.GetValue(LetterProperty);
            }
            set {
                this.SetValue(LetterProperty, value);
            }
        }

		#endregion

		#region Intervalle de production

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int32>> IntervalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int32>>("Interval");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> Interval {
            get {
                return this.GetValue(IntervalProperty);
            }
            set {
                this.SetValue(IntervalProperty, value);
            }
        }

		#endregion

		#region Ordre de séquence

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int32>> SequenceNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int32>>("SequenceNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> SequenceNo {
            get {
                return this.GetValue(SequenceNoProperty);
            }
            set {
                this.SetValue(SequenceNoProperty, value);
            }
        }

		#endregion

		#region Nombre de truie couvertes

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> CoveredSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("CoveredSow");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> CoveredSow {
            get {
                return this.GetValue(CoveredSowProperty);
            }
            set {
                this.SetValue(CoveredSowProperty, value);
            }
        }

		#endregion

		#region Nombre de truie mises bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> FarrowingSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("FarrowingSow");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> FarrowingSow {
            get {
                return this.GetValue(FarrowingSowProperty);
            }
            set {
                this.SetValue(FarrowingSowProperty, value);
            }
        }

		#endregion

		#region Nombre de truies sevrées

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>> WeanedSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Int16>>("WeanedSow");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<short> WeanedSow {
            get {
                return this.GetValue(WeanedSowProperty);
            }
            set {
                this.SetValue(WeanedSowProperty, value);
            }
        }

		#endregion

		#region Est cloturé

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Boolean>> IsEndedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.Boolean>>("IsEnded");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> IsEnded {
            get {
                return this.GetValue(IsEndedProperty);
            }
            set {
                this.SetValue(IsEndedProperty, value);
            }
        }

		#endregion

		#region Date Sevrage

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> WeaningDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("WeaningDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> WeaningDate {
            get {
                return this.GetValue(WeaningDateProperty);
            }
            set {
                this.SetValue(WeaningDateProperty, value);
            }
        }

		#endregion

		#region Date minimum de couverture

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> CoveringAllowedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("CoveringAllowedDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> CoveringAllowedDateMin {
            get {
                return this.GetValue(CoveringAllowedDateMinProperty);
            }
            set {
                this.SetValue(CoveringAllowedDateMinProperty, value);
            }
        }

		#endregion

		#region Date minimum de couverture idéale

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> CoveringExpectedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("CoveringExpectedDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> CoveringExpectedDateMin {
            get {
                return this.GetValue(CoveringExpectedDateMinProperty);
            }
            set {
                this.SetValue(CoveringExpectedDateMinProperty, value);
            }
        }

		#endregion

		#region Date maximum de couverture idéale

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> CoveringExpectedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("CoveringExpectedDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> CoveringExpectedDateMax {
            get {
                return this.GetValue(CoveringExpectedDateMaxProperty);
            }
            set {
                this.SetValue(CoveringExpectedDateMaxProperty, value);
            }
        }

		#endregion

		#region Date maximum de couverture

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> CoveringAllowedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("CoveringAllowedDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> CoveringAllowedDateMax {
            get {
                return this.GetValue(CoveringAllowedDateMaxProperty);
            }
            set {
                this.SetValue(CoveringAllowedDateMaxProperty, value);
            }
        }

		#endregion

		#region Date minimum de mise-bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> FarrowingAllowedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("FarrowingAllowedDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> FarrowingAllowedDateMin {
            get {
                return this.GetValue(FarrowingAllowedDateMinProperty);
            }
            set {
                this.SetValue(FarrowingAllowedDateMinProperty, value);
            }
        }

		#endregion

		#region Date minimum idéale de mise-bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> FarrowingExpectedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("FarrowingExpectedDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> FarrowingExpectedDateMin {
            get {
                return this.GetValue(FarrowingExpectedDateMinProperty);
            }
            set {
                this.SetValue(FarrowingExpectedDateMinProperty, value);
            }
        }

		#endregion

		#region Date maximum idéale de mise-bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> FarrowingExpectedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("FarrowingExpectedDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> FarrowingExpectedDateMax {
            get {
                return this.GetValue(FarrowingExpectedDateMaxProperty);
            }
            set {
                this.SetValue(FarrowingExpectedDateMaxProperty, value);
            }
        }

		#endregion

		#region Date maximum de mise-bas

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> FarrowingAllowedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("FarrowingAllowedDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> FarrowingAllowedDateMax {
            get {
                return this.GetValue(FarrowingAllowedDateMaxProperty);
            }
            set {
                this.SetValue(FarrowingAllowedDateMaxProperty, value);
            }
        }

		#endregion

		#region Date minimum de weaning date

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> WeaningAllowedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("WeaningAllowedDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> WeaningAllowedDateMin {
            get {
                return this.GetValue(WeaningAllowedDateMinProperty);
            }
            set {
                this.SetValue(WeaningAllowedDateMinProperty, value);
            }
        }

		#endregion

		#region Date minimum idéale de weaning date

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> WeaningExpectedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("WeaningExpectedDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> WeaningExpectedDateMin {
            get {
                return this.GetValue(WeaningExpectedDateMinProperty);
            }
            set {
                this.SetValue(WeaningExpectedDateMinProperty, value);
            }
        }

		#endregion

		#region Date maximum ideale de wearing date

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> WeaningExpectedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("WeaningExpectedDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> WeaningExpectedDateMax {
            get {
                return this.GetValue(WeaningExpectedDateMaxProperty);
            }
            set {
                this.SetValue(WeaningExpectedDateMaxProperty, value);
            }
        }

		#endregion

		#region Date maximum de weaning date

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>> WeaningAllowedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView, Nullable<System.DateTime>>("WeaningAllowedDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> WeaningAllowedDateMax {
            get {
                return this.GetValue(WeaningAllowedDateMaxProperty);
            }
            set {
                this.SetValue(WeaningAllowedDateMaxProperty, value);
            }
        }

		#endregion
    }
}
