using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    // La classe SowSheetBreedingAdoptiveWeaningView hérite de la classe SowSheetBreedingEventView
    public class SowSheetBreedingAdoptiveWeaningView : SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>
    {
        #region Internal Static Fields

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView>
            SowSheetBreedingAdoptiveWeaningViewInstance =
            new EntityInstanceProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>
            AdoptedNumberProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>(
                "AdoptedNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>
            RemovedNumberProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>(
                "RemovedNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>
            DeadNumberProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>(
                "DeadNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>
            WeanedByNumberProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>(
                "WeanedByNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>
            WeanedAverageAgeProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>>(
                "WeanedAverageAge");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Decimal>>
            WeanedTotalWeightProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Decimal>>(
                "WeanedTotalWeight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Guid>>
            OperatorThirdIdProperty =
            new EntityValueProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Guid>>(
                "OperatorThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, RemarkValues, RemarkValuesView>
            PigletsRemarkValuesProperty =
            new EntityReferenceProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, RemarkValues, RemarkValuesView>(
                "PigletsRemarkValues");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, PigletMortalityValue, PigletMortalityValueView>
            PigletMortalityValuesProperty =
            new EntityListProperty<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, PigletMortalityValue, PigletMortalityValueView>(
                "PigletMortalityValues");

        #endregion

        #region Static Constructors

        static SowSheetBreedingAdoptiveWeaningView()
        {
            SowSheetBreedingAdoptiveWeaningViewInstance.SetDefaultValues +=
                SowSheetBreedingAdoptiveWeaningViewInstance_SetDefaultValues;
            SowSheetBreedingAdoptiveWeaningViewInstance.Initialized +=
                SowSheetBreedingAdoptiveWeaningViewInstance_Initialized;
            WeanedByNumberProperty.Changing +=
                WeanedByNumberProperty_Changing;
            AdoptedNumberProperty.Changing +=
                AdoptedNumberProperty_Changing;
            RemovedNumberProperty.Changing +=
                RemovedNumberProperty_Changing;
            DeadNumberProperty.Changing +=
                DeadNumberProperty_Changing;
            PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized +=
                PigletMortalityValueViewInstance_InitializedForParent;
            EventDateProperty.Changing +=
                EventDateProperty_Changing;
            EventDateProperty.Changed +=
                EventDateProperty_Changed;
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize +=
                ThirdLookup_Initialize;
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize +=
                WeaningLookupBatch_Initialize;
            AdoptedNumberProperty.IsNullable = false;
            RemovedNumberProperty.IsNullable = false;
            DeadNumberProperty.IsNullable = false;
            WeanedByNumberProperty.IsNullable = false;
            POValuePropertyDescriptorHelper.SetInputProperty(BatchIdProperty, POPropertyType.BatchNumber);
            POValuePropertyDescriptorHelper.SetInputProperty(AdoptedNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(RemovedNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(DeadNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(WeanedByNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(WeanedAverageAgeProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            WeanedTotalWeightProperty.MinValue = 0;
            WeanedTotalWeightProperty.MaxValue = 1000;
            WeanedTotalWeightProperty.FixedInteger = true;
            WeanedTotalWeightProperty.FixedDecimal = true;
            WeanedTotalWeightProperty.FormatText = "##0.00";
            WeanedTotalWeightProperty.InputFormatText = "##0.00";
            WeanedTotalWeightProperty.FilterChar = "-";
            WeanedTotalWeightProperty.FilterCharMode = FilterCharMode.IsDigit;
        }

        /// <summary>
        /// Vérification du nombre de retirés saisi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value > PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.RemovedNumberInvalid, "Core.Breeding.SowSheets.Errors.RemovedNumberMaxInvalid", PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(Int32.MaxValue));
                }
            }
        }

        /// <summary>
        /// Vérification du nombre de adoptés saisi.
        /// </summary>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">L'événement.</param>
        private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value > PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid, "Core.Breeding.SowSheets.Errors.AdoptedNumberMaxInvalid", PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(Int32.MaxValue));
                }
            }
        }

        #endregion

        #region Public Instance Constructors

        public SowSheetBreedingAdoptiveWeaningView()
        {
        }

        /// <summary>
        /// Transmet l'initialisation d'une mortalité à la vue sevrage adoptif parente.
        /// </summary>
        /// <param name="sender">L'instance propriétaire.</param>
        /// <param name="e">L'évènement.</param>
        private static void PigletMortalityValueViewInstance_InitializedForParent(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            var adoptiveWeaningView = e.EntityView.ParentView as SowSheetBreedingAdoptiveWeaningView;
            if (adoptiveWeaningView != null)
            {
                adoptiveWeaningView.PigletMortalityValueViewInstance_Initialized(sender, e);
            }
        }

        /// <summary>
        /// Evènement lié aux instances.
        /// </summary>
        /// <param name="sender">L'instance propriétaire.</param>
        /// <param name="e">L'évènement.</param>
        private void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            //  sert a calculer la date d'init par defaut
            var m_inputSowSheet = ParentView as UISowSheetView;
            Nullable<DateTime> precedentDate = default(Nullable<DateTime>);
            if (m_inputSowSheet != null)
            {
                var m_overViewSowsheet = m_inputSowSheet.UpdatingEntity;

                var m_sowSheetBreedingBefore = m_overViewSowsheet.BreedingEvents
                   .LastOrDefault(item => item.EventDate.IsLessThanOrEqualTo(EventDate) && !item.Id.IsEqual(Id) && (item.Kind == BreedingEventKind.Weaning || item.Kind == BreedingEventKind.Farrowing) &&
                       item.Parity == Parity);
                if (m_sowSheetBreedingBefore != null)
                {
                    precedentDate = m_sowSheetBreedingBefore.EventDate;
                }
            }

            e.EntityView.PigletMortalityValueDateInit = precedentDate ?? DateTime.Today;
        }
        #endregion

        #region Internal Static Methods

        private static void SowSheetBreedingAdoptiveWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView> e)
        {
            var m_preview = e.EntityView.Module.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(e.NewEntity.PigletsRemarkValues.ConceptKind, e.NewEntity.PigletsRemarkValues.SubConceptKind);
            if (e.EntityView.CheckBusinessResult(m_preview))
            {
                RemarkValuesView.CompleteRemarkValues(e.NewEntity.PigletsRemarkValues, m_preview.Value);
            }
        }

        private static void SowSheetBreedingAdoptiveWeaningViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView> e)
        {
            if (!e.EntityView.PigletMortalityValues.HasDataTotal)
            {
                e.EntityView.PigletMortalityValues.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);
                e.EntityView.PigletMortalityValues.DataTotal.InitTotals(e.EntityView.PigletMortalityValues);
            }
        }
        #endregion

        [DependOn("Kind")]
        public override DrawingImage EventImage
        {
            get { return Application.Current.FindResource("IconeSpecifiqueAnnulerAllaitement") as DrawingImage; }
        }

        [DependOn("WeanedByNumber")]
        public String DetailLabel
        {
            get
            {
                return SowSheetRule.GetBreedingEventDetailLabel(UpdatingEntity, String.Empty, false);
            }
        }

        [DependOn("RemarkValues.Values.Count")]
        [DependOn("RemarkValues.Values[AnyItems].Value")]
        [DependOn("PigletsRemarkValues.Values.Count")]
        [DependOn("PigletsRemarkValues.Values[AnyItems].Value")]
        public override String RemarksLabel
        {
            get
            {
                return this.RemarkValues.OtherRemarksLabel + (this.RemarkValues.OtherRemarksLabel.IsEmpty() || this.PigletsRemarkValues.OtherRemarksLabel.IsEmpty() ? String.Empty : ";") + this.PigletsRemarkValues.OtherRemarksLabel;
            }
        }

        [DependOn("RemarkValues.RemarksValueCount")]
        [DependOn("PigletsRemarkValues.RemarksValueCount")]
        public override Int32 RemarkValuesCount
        {
            get
            {
                return this.RemarkValues.RemarksValueCount + this.PigletsRemarkValues.RemarksValueCount;
            }
        }

        [DependOn("PigletMortalityValues.CurrentItem.PigletMortalityId")]
        [DependOn("PigletMortalityValues.CurrentItem.Number")]
        public override String MortalityLabel
        {
            get
            {
                var mortalityLabel = String.Empty;
                var result = this.Module.InstanceFor(PigletMortalityDataProvider.Description).LoadPigletMortalities();
                if (result.IsSuccess)
                {
                    mortalityLabel = SowSheetRule.GetBreedingEventMortalityLabel(this.UpdatingEntity, result.Value.ToList());
                }
                return mortalityLabel;
            }
        }

        [DependOn("DeadNumber")]
        [DependOn("AdoptedNumber")]
        [DependOn("RemovedNumber")]
        [DependOn("WeanedByNumber")]
        public Int32 Balance
        {
            get
            {
                return BreedingWeaningRule.CalculateBalanceAdoptiveWeaning(DeadNumber.GetValueOrDefault(), AdoptedNumber.GetValueOrDefault(), RemovedNumber.GetValueOrDefault(), WeanedByNumber.GetValueOrDefault());
            }
        }

        [DependOn("WeanedTotalWeight")]
        [DependOn("WeanedByNumber")]
        public Nullable<Decimal> WeanedAverageWeight
        {
            get
            {
                return WeanedByNumber == null || WeanedTotalWeight == null ? default(Nullable<Decimal>) : BreedingWeaningRule.GetWeanedAverageWeight(WeanedByNumber.Value, WeanedTotalWeight);
            }
        }

        [DependOn("WeanedAverageWeight")]
        public String WeanedAverageWeightLabel
        {
            get
            {
                return WeanedAverageWeight == null ? String.Empty : Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingWeaningControl.WeanedAverageWeight", WeanedAverageWeight);
            }
        }

        public static DateTime WeaningDateInit => DateTime.Today;

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PigletMortalityValuesRightType
        {
            get
            {
                return (PreferenceInputProductionUnit.IsInputDeadPiglets == true || !this.PigletMortalityValues.IsNullOrEmpty()).VisibilityToRightType();
            }
        }

        public static PreferenceLimit PreferenceLimit => BreedingPreferenceContext.DefaultContext.PreferenceLimit;

        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Ajout d'une entité associée aux notifications de l'interface utilisateur.
        /// </summary>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">Paramètres de l'événement.</param>
        private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
        {
            if (this.PigletMortalityValues.IsNullOrEmpty() && this.PigletMortalityValues.CurrentItem != null)
            {
                this.PigletMortalityValues.CurrentItem.BeginEdit();
                this.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
            }
        }

        /// <summary>
        /// Recherche de l'intervenant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // La recherche est levée avec la vue à laquelle elle est liée comme émetteur.
            var view = sender as SowSheetBreedingAdoptiveWeaningView;
            if (view == null)
                return;
            e.Params.FarmId = view.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Operator, ThirdType.Technician };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Recherche du lot du sevrage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void WeaningLookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            var view = sender as SowSheetBreedingAdoptiveWeaningView;
            if (view == null)
                return;
            e.Params.Id = view.Id;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            e.Params.Kind = view.Kind;
            e.Params.Nature = view.Nature;
            e.Params.BatchId = view.BatchId;
            e.Params.CoveringDate = null;
            e.Params.FarrowingDate = null;
            e.Params.WeaningDate = view.EventDate;
            e.Params.PreviousBatchId = null;
        }

        static void WeanedByNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value > PreferenceLimit.WeanedByMaxNumber.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMaxInvalid", PreferenceLimit.WeanedByMaxNumber.GetValueOrDefault(Int32.MaxValue));
                    return;
                }

                if (e.ProposedValue.Value > PreferenceLimit.WeanedByMaxNumberWarning.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMaxWarningInvalid", PreferenceLimit.WeanedByMaxNumberWarning.GetValueOrDefault(Int32.MaxValue));
                }
            }
        }

        /// <summary>
        /// Gestion du calcul du numéro de lot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void EventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, Nullable<DateTime>> e)
        {
            var view = e.EntityView as SowSheetBreedingAdoptiveWeaningView;
            e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(view.Module, UserContext.Current.Specification.Id, view.ProductionUnitId, null, null, e.ProposedValue, view.Kind, view.Nature, view.BatchId, null, BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(view.ProductionUnitId).BatchesManagementMode, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(view.ProductionUnitId), ClientContext.Current.InstalledLicence.Country));
        }

        /// <summary>
        /// Edite le numéro de lot quand la date a été changé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void EventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, Nullable<DateTime>> e)
        {
            if (e.CurrentValue != null)
            {
                var view = e.EntityView as SowSheetBreedingAdoptiveWeaningView;
                var result = BatchHelper.GetDefaultBatch(view.Module, UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId, null, null, e.CurrentValue, view.Kind, view.Nature, view.BatchId, null, BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(view.ProductionUnitId).BatchesManagementMode, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(view.ProductionUnitId), ClientContext.Current.InstalledLicence.Country);
                if (result.IsSuccess)
                {
                    e.EntityView.BatchId = result.Value;
                }
                e.EntityView.CheckBusinessResult(result);
            }
            else
            {
                e.EntityView.BatchId = null;
            }
        }

        static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView, Nullable<Int32>> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value > PreferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.DeadNumberInvalid, "Core.Breeding.SowSheets.Errors.DeadNumberMaxInvalid", PreferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(Int32.MaxValue));
                }
            }
        }

        #region Public Instance Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AdoptedNumber
        {
            get
            {
                return this.GetValue(AdoptedNumberProperty);
            }
            set
            {
                this.SetValue(AdoptedNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> RemovedNumber
        {
            get
            {
                return this.GetValue(RemovedNumberProperty);
            }
            set
            {
                this.SetValue(RemovedNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> DeadNumber
        {
            get
            {
                return this.GetValue(DeadNumberProperty);
            }
            set
            {
                this.SetValue(DeadNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeanedByNumber
        {
            get
            {
                return this.GetValue(WeanedByNumberProperty);
            }
            set
            {
                this.SetValue(WeanedByNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeanedAverageAge
        {
            get
            {
                return this.GetValue(WeanedAverageAgeProperty);
            }
            set
            {
                this.SetValue(WeanedAverageAgeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Decimal> WeanedTotalWeight
        {
            get
            {
                return this.GetValue(WeanedTotalWeightProperty);
            }
            set
            {
                this.SetValue(WeanedTotalWeightProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> OperatorThirdId
        {
            get
            {
                return this.GetValue(OperatorThirdIdProperty);
            }
            set
            {
                this.SetValue(OperatorThirdIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView PigletsRemarkValues
        {
            get
            {
                return this.GetValue(PigletsRemarkValuesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<PigletMortalityValueView> PigletMortalityValues
        {
            get
            {
                return this.GetValue(PigletMortalityValuesProperty);
            }
        }

        #endregion
    }
}
