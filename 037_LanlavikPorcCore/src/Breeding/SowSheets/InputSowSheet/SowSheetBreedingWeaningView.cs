using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using System.Windows.Media;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreedingWeaningView<T> : SowSheetBreedingEventView<T>
        where T : SowSheetBreedingWeaning
    {
        private DateTime? _weaningDateInitFake;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<T, SowSheetBreedingWeaningView<T>> SowSheetBreedingWeaningViewInstance
         = new EntityInstanceProperty<T, SowSheetBreedingWeaningView<T>>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingWeaningView<T>, int?> WeanedByNumberProperty
          = new EntityValueProperty<T, SowSheetBreedingWeaningView<T>, int?>("WeanedByNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingWeaningView<T>, int?> WeanedOfNumberProperty
          = new EntityValueProperty<T, SowSheetBreedingWeaningView<T>, int?>("WeanedOfNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingWeaningView<T>, decimal?> WeanedTotalWeightProperty
          = new EntityValueProperty<T, SowSheetBreedingWeaningView<T>, decimal?>("WeanedTotalWeight");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingWeaningView<T>, Guid?> OperatorThirdIdProperty
          = new EntityValueProperty<T, SowSheetBreedingWeaningView<T>, Guid?>("OperatorThirdId");

        static SowSheetBreedingWeaningView()
        {
            WeanedByNumberProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<T, SowSheetBreedingWeaningView<T>, int?>>(WeanedByNumberProperty_Changing);
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam>>(ThirdLookup_Initialize);
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchBreedingEventParams>>(WeaningLookupBatch_Initialize);

            WeanedByNumberProperty.IsNullable = false;
            WeanedOfNumberProperty.IsNullable = false;

            POValuePropertyDescriptorHelper.SetInputProperty(BatchIdProperty, POPropertyType.BatchNumber);
            POValuePropertyDescriptorHelper.SetInputProperty(WeanedByNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(WeanedOfNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

            WeanedTotalWeightProperty.MinValue = 0;
            WeanedTotalWeightProperty.MaxValue = 1000;
            WeanedTotalWeightProperty.FixedInteger = true;
            WeanedTotalWeightProperty.FixedDecimal = true;
            WeanedTotalWeightProperty.FormatText = "##0.00";
            WeanedTotalWeightProperty.InputFormatText = "##0.00";
            WeanedTotalWeightProperty.FilterChar = "-";
            WeanedTotalWeightProperty.FilterCharMode = FilterCharMode.BeginningOnly;
        }

        public SowSheetBreedingWeaningView()
        {
        }

        private static void WeaningLookupBatch_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            // La recherche est levée avec la vue à laquelle elle est liée comme émetteur.
            var weaningView = sender as SowSheetBreedingWeaningView<T>;
            if (weaningView == null)
                return;
            UISowSheetView view = weaningView.ParentView as UISowSheetView;
            SowSheetBreedingEvent fertilizedCovering = SowSheetRule.GetFertilizedCovering(weaningView.Parity.GetValueOrDefault(), weaningView.EventDate, view.UpdatingEntity.BreedingEvents);
            SowSheetBreedingEvent farrowing = weaningView.Farrowing;

            e.Params.Id = weaningView.Id;
            e.Params.ProductionUnitId = weaningView.ProductionUnitId;
            e.Params.Kind = weaningView.Kind;
            e.Params.Nature = weaningView.Nature;
            e.Params.BatchId = weaningView.BatchId;
            e.Params.CoveringDate = fertilizedCovering == null ? (DateTime?)null : fertilizedCovering.EventDate;
            e.Params.FarrowingDate = farrowing == null ? (DateTime?)null : farrowing.EventDate;
            e.Params.WeaningDate = weaningView.EventDate;
            e.Params.PreviousBatchId = farrowing == null ? (Guid?)null : farrowing.BatchId;
        }

        private static void ThirdLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as SowSheetBreedingWeaningView<T>;
            if (view == null)
                return;
            e.Params.FarmId = view.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Permanent, ThirdType.Payroll };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        [Lanlavik.Data.DependOn("Kind")]
        public override DrawingImage EventImage
        {
            get { return Lanlavik.Progiciel.Windows.Application.Current.FindResource("IconeSpecifiqueAnnulerAllaitement") as DrawingImage; }
        }

        [Lanlavik.Data.DependOn("WeanedByNumber")]
        public string DetailLabel
        {
            get { return SowSheetRule.GetBreedingEventDetailLabel(this.UpdatingEntity, string.Empty, false); }
        }

        [DependOn("WeanedTotalWeight")]
        [DependOn("WeanedByNumber")]
        public decimal? WeanedAverageWeight
        {
            get
            {
                if (WeanedByNumber.HasValue && WeanedTotalWeight.HasValue)
                {
                    return BreedingWeaningRule.GetWeanedAverageWeight((int)WeanedByNumber, WeanedTotalWeight);
                }
                return null;
            }
        }


        public SowSheetBreedingFarrowing Farrowing
        {
            get
            {
                SowSheetBreedingFarrowing view = null;

                UISowSheetView sowSheetView = this.ParentView as UISowSheetView;
                if (sowSheetView != null)
                {
                    view = sowSheetView.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Kind == BreedingEventKind.Farrowing && item.Parity == this.Parity) as SowSheetBreedingFarrowing;
                }
                return view;
            }
        }

        [DependOn("EventDate")]
        public int? PigletsAge
        {
            get
            {
                int? age = null;
                if (EventDate != null && Farrowing != null)
                {
                    if (Farrowing.EventDate != null)
                        age = (EventDate.Value - Farrowing.EventDate.Value).Days;
                }
                return age;
            }
        }

        [DependOn("WeanedAverageWeight")]
        public string WeanedAverageWeightLabel
        {
            get
            {
                if (!this.WeanedAverageWeight.HasValue)
                    return string.Empty;

                return ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingWeaningControl.WeanedAverageWeight", this.WeanedAverageWeight);
            }
        }

        public DateTime? WeaningDateInitFake
        {
            get
            {
                if (!_weaningDateInitFake.HasValue)
                    return WeaningDateInit;
                return _weaningDateInitFake;
            }
            set
            {
                _weaningDateInitFake = value;
            }

        }

        public DateTime WeaningDateInit
        {
            get
            {
                DateTime? weaningDateMin = null;
                UISowSheetView sowSheetView = this.ParentView as UISowSheetView;
                if (sowSheetView != null && this.Nature == BreedingEventNature.Weaning)
                {
                    SowSheetBreedingFarrowing farrowing = this.Farrowing;
                    if (farrowing != null)
                    {
                        BatchesManagementMode batchesManagementMode = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.ProductionUnitId).BatchesManagementMode;
                        PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.ProductionUnitId);
                        Batch batch = new Batch();
                        if (farrowing.BatchId != null)
                        {
                            BusinessResult<Batch> loadedBatch = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, (Guid)farrowing.BatchId);
                            if (loadedBatch.IsSuccess)
                                batch = loadedBatch.Value;
                        }
                        weaningDateMin = SowSheetRule.GetWeaningDateParityInit(this.Parity, sowSheetView.UpdatingEntity.BreedingEvents.Where(item => !GuidHelper.IsEqual(item.Id, this.Id)).ToList(), batch, batchesManagementMode, preferenceAverageValue, DateTime.Today);
                    }
                }
                return weaningDateMin ?? DateTime.Today;
            }
        }

        public static PreferenceLimit PreferenceLimit
        {
            get { return BreedingPreferenceContext.DefaultContext.PreferenceLimit; }
        }

        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.ProductionUnitId); }
        }

        private static void WeanedByNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<T, SowSheetBreedingWeaningView<T>, int?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                //Erreur Si le nombre de sevrés est supérieur au maximum seuillé
                if (e.ProposedValue.Value > SowSheetBreedingWeaningView<T>.PreferenceLimit.WeanedByMaxNumber.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMaxInvalid", SowSheetBreedingWeaningView<T>.PreferenceLimit.WeanedByMaxNumber.GetValueOrDefault(Int32.MaxValue));
                }
                //Avertissement Si le nombre de sevrés > nombre de sevrés seuillé avant avertissement          
                else if (e.ProposedValue.Value > SowSheetBreedingWeaningView<T>.PreferenceLimit.WeanedByMaxNumberWarning.GetValueOrDefault(Int32.MaxValue))
                {
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMaxWarningInvalid", SowSheetBreedingWeaningView<T>.PreferenceLimit.WeanedByMaxNumberWarning.GetValueOrDefault(Int32.MaxValue));
                }
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WeanedByNumber
        {
            get { return base.GetValue<int?>(WeanedByNumberProperty); }
            set { base.SetValue<int?>(WeanedByNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WeanedOfNumber
        {
            get { return base.GetValue<int?>(WeanedOfNumberProperty); }
            set { base.SetValue<int?>(WeanedOfNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedTotalWeight
        {
            get { return base.GetValue<decimal?>(WeanedTotalWeightProperty); }
            set { base.SetValue<decimal?>(WeanedTotalWeightProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OperatorThirdId
        {
            get { return base.GetValue<Guid?>(OperatorThirdIdProperty); }
            set { base.SetValue<Guid?>(OperatorThirdIdProperty, value); }
        }
    }
}
