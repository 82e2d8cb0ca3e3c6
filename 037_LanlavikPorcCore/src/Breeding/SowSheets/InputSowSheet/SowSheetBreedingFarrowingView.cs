using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Serialization;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

using PO = Lanlavik.Porc.Core.Thirds;
using PRC = Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreedingFarrowingView : SowSheetBreedingEventView<SowSheetBreedingFarrowing>
    {
        #region ViewProperties

        public static readonly ViewValueProperty<SowSheetBreedingFarrowingView, decimal?> LivebornAverageWeightProperty
                 = new ViewValueProperty<SowSheetBreedingFarrowingView, decimal?>("LivebornAverageWeight", ViewPropertyOptions.Input);

        #endregion ViewProperties

        #region EntityViewProperties

        #region SowSheetBreedingFarrowingViewSyncEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView>
                 SowSheetBreedingFarrowingViewInstance
             = new EntityInstanceProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView>();
        #endregion SowSheetBreedingFarrowingViewSyncEntityProperty
        #region LivebornNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 LivebornNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("LivebornNumber");
        #endregion LivebornNumberEntityProperty
        #region StillbornNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 StillbornNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("StillbornNumber");
        #endregion StillbornNumberEntityProperty
        #region TotalBornNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 TotalBornNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("TotalBornNumber");
        #endregion TotalBornNumberEntityProperty
        #region MummifiedNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 MummifiedNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("MummifiedNumber");
        #endregion MummifiedNumberEntityProperty
        #region MaleLivebornNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 MaleLivebornNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("MaleLivebornNumber");
        #endregion MaleLivebornNumberEntityProperty
        #region FemaleLivebornNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 FemaleLivebornNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("FemaleLivebornNumber");
        #endregion FemaleLivebornNumberEntityProperty
        #region AdoptedNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 AdoptedNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("AdoptedNumber");
        #endregion AdoptedNumberEntityProperty
        #region RemovedNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 RemovedNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("RemovedNumber");
        #endregion RemovedNumberEntityProperty
        #region DeadNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 DeadNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("DeadNumber");
        #endregion DeadNumberEntityProperty
        #region KeptNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 KeptNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("KeptNumber");
        #endregion KeptNumberEntityProperty
        #region LivebornTotalWeightEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, decimal?>
                 LivebornTotalWeightProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, decimal?>("LivebornTotalWeight");
        #endregion LivebornTotalWeightEntityProperty
        #region OperatorThirdIdEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, Guid?>
                 OperatorThirdIdProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, Guid?>("OperatorThirdId");
        #endregion OperatorThirdIdEntityProperty
        #region PigletsRemarkValuesEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, RemarkValues, RemarkValuesView>
                 PigletsRemarkValuesProperty
             = new EntityReferenceProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, RemarkValues, RemarkValuesView>("PigletsRemarkValues");
        #endregion PigletsRemarkValuesEntityProperty
        #region PigletMortalityValuesEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, PigletMortalityValue, PigletMortalityValueView>
                 PigletMortalityValuesProperty
             = new EntityListProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, PigletMortalityValue, PigletMortalityValueView>("PigletMortalityValues");
        #endregion PigletMortalityValuesEntityProperty
        #region ExistChildEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, bool?>
                 ExistChildProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, bool?>("ExistChild");
        #endregion ExistChildEntityProperty
        #region ChildBreedIdEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, Guid?>
                 ChildBreedIdProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, Guid?>("ChildBreedId");
        #endregion ChildBreedIdEntityProperty
        #region ExistBreederTattooingEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, bool?>
                 ExistBreederTattooingProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, bool?>("ExistBreederTattooing");
        #endregion ExistBreederTattooingEntityProperty
        #region FemalesTattooingNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 FemalesTattooingNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("FemalesTattooingNumber");
        #endregion FemalesTattooingNumberEntityProperty
        #region MalesTattooingNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 MalesTattooingNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("MalesTattooingNumber");
        #endregion MalesTattooingNumberEntityProperty
        #region StillbornsTattooingNumberEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>
                 StillbornsTattooingNumberProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?>("StillbornsTattooingNumber");
        #endregion StillbornsTattooingNumberEntityProperty
        #region TattooingsMortalityMinDateEntityProperty
        /* CodeDom Generation */
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, DateTime?>
                 TattooingsMortalityMinDateProperty
             = new EntityValueProperty<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, DateTime?>("TattooingsMortalityMinDate");
        #endregion TattooingsMortalityMinDateEntityProperty

        #endregion EntityViewProperties

        [DependOn("Kind")]
        public override DrawingImage EventImage
        {
            get { return Application.Current.FindResource("IconeMiseBasPorc") as DrawingImage; }
        }

        [DependOn("LivebornNumber")]
        [DependOn("StillbornNumber")]
        [DependOn("MummifiedNumber")]
        [DependOn("BreedingPreferenceContextChanged")]
        public string DetailLabel
        {
            get
            {
                return SowSheetRule.GetBreedingEventDetailLabel((SowSheetBreedingEvent)this.UpdatingEntity, string.Empty, this.PreferenceInputProductionUnit.IsInputTotalBorn);
            }
        }

        [DependOn("RemarkValues.Values.Count")]
        [DependOn("RemarkValues.Values[AnyItems].Value")]
        [DependOn("PigletsRemarkValues.Values.Count")]
        [DependOn("PigletsRemarkValues.Values[AnyItems].Value")]
        public override string RemarksLabel
        {
            get
            {
                return RemarkValues.OtherRemarksLabel + (!RemarkValues.OtherRemarksLabel.IsEmpty() && !PigletsRemarkValues.OtherRemarksLabel.IsEmpty() ? ";" : string.Empty) + PigletsRemarkValues.OtherRemarksLabel;
            }
        }

        [DependOn("RemarkValues.RemarksValueCount")]
        [DependOn("PigletsRemarkValues.RemarksValueCount")]
        public override int RemarkValuesCount
        {
            get
            {
                return RemarkValues.RemarksValueCount + PigletsRemarkValues.RemarksValueCount;
            }
        }

        [DependOn("PigletMortalityValues.CurrentItem.PigletMortalityId")]
        [DependOn("PigletMortalityValues.CurrentItem.Number")]
        public override string MortalityLabel
        {
            get
            {
                string mortalityLabel = string.Empty;

                BusinessResult<IEnumerable<PigletMortality>> mortalitiesResult = Module.InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description)
                    .LoadPigletMortalities();

                if (mortalitiesResult.IsSuccess)
                {
                    mortalityLabel = SowSheetRule.GetBreedingEventMortalityLabel((SowSheetBreedingEvent)this.UpdatingEntity, mortalitiesResult.Value.ToList());
                }

                return mortalityLabel;
            }
        }

        #region EntityViewProperties
        public decimal? LivebornAverageWeight
        {
            get { return base.GetValue<decimal?>(LivebornAverageWeightProperty); }
            set { base.SetValue(LivebornAverageWeightProperty, value); }
        }
        #endregion EntityViewProperties

        [DependOn("LivebornAverageWeight")]
        public string LivebornAverageWeightLabel
        {
            get
            {
                return this.LivebornAverageWeight.HasValue
                       ? ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.LivebornAverageWeight", this.LivebornAverageWeight)
                       : string.Empty;
            }
        }
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit((Guid)this.CurrentNavigationContext.ProductionUnitId);
            }
        }
        [DependOn("LivebornNumber")]
        [DependOn("AdoptedNumber")]
        [DependOn("RemovedNumber")]
        [DependOn("DeadNumber")]
        public int Balance
        {
            get { return PRC.BreedingFarrowingRule.CalculateBalance(this.LivebornNumber.GetValueOrDefault(0), this.DeadNumber.GetValueOrDefault(0), this.AdoptedNumber.GetValueOrDefault(0), this.RemovedNumber.GetValueOrDefault(0), 0); }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PigletMortalityValuesRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputDeadPiglets == true || (this.PigletMortalityValues.IsNullOrEmpty() == false)); }
        }

        public DateTime? FarrowingDateInitFake
        {
            get
            {
                if (!_farrowingDateInitFake.HasValue)
                {
                    return this.FarrowingDateInit;
                }

                return this._farrowingDateInitFake;
            }
            set { this._farrowingDateInitFake = value; }
        }

        private DateTime? _farrowingDateInitFake;

        public DateTime FarrowingDateInit
        {
            get
            {
                DateTime? farrowingDateInit = null;

                if (ParentView is UISowSheetView)
                {
                    farrowingDateInit = SowSheetRule.GetFarrowingDateParityInit(this.Parity,
                                                                                ((UISowSheetView)this.ParentView).UpdatingEntity.BreedingEvents.Where(item=>!Guid.Equals(item.Id,this.Id)).ToList(),
                                                                                BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.ProductionUnitId),
                                                                                DateTime.Today);
                }

                return farrowingDateInit ?? DateTime.Today;
            }
        }
        private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
        {
            if (this.PigletMortalityValues.IsNullOrEmpty() && this.PigletMortalityValues.CurrentItem != null)
            {
                this.PigletMortalityValues.CurrentItem.BeginEdit();

                this.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType KeptNumberRightType
        {
            get
            {
                if (this.IsAdded || this.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputKept);
                }

                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputKept || this.InitialKeptNumber.HasValue);
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType MummifiedNumberRightType
        {
            get
            {
                if (this.IsAdded || this.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputMummified);
                }

                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputMummified || this.InitialMummifiedNumber.HasValue);
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType MaleLivebornNumberRightType
        {
            get
            {
                if (this.IsAdded || this.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputMaleLiveborn);
                }

                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputMaleLiveborn || (this.InitialMaleLivebornNumber.HasValue && !this.PreferenceInputProductionUnit.IsInputFemaleLiveborn));
            }
        }

        [DependOn("ExistChild")]
        [DependOn("ExistBreederTattooing")]
        public RightType FarrowingDateRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(this.ExistChild.GetValueOrDefault() || this.ExistBreederTattooing.GetValueOrDefault()); }
        }

        public static PreferenceLimit PreferenceLimit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceLimit;
            }
        }

        static SowSheetBreedingFarrowingView()
        {
            #region LivebornAverageWeightProperty

            LivebornAverageWeightProperty.Changing += LivebornAverageWeightProperty_Changing;

            #endregion LivebornAverageWeightProperty
		
            #region SowSheetBreedingFarrowingViewSyncEntityProperty
            /* CodeDom Generation */
            
            SowSheetBreedingFarrowingViewInstance.SetDefaultValues += SowSheetBreedingFarrowingViewInstance_SetDefaultValues;
            SowSheetBreedingFarrowingViewInstance.Initialized += SowSheetBreedingFarrowingViewInstance_Initialized;
            PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized += PigletMortalityValueViewInstance_Initialized;
            
            #endregion #SowSheetBreedingFarrowingViewSyncEntityProperty
				
            #region LivebornNumberEntityProperty
            /* CodeDom Generation */
            
            LivebornNumberProperty.Changed += LivebornNumberProperty_Changed;
            LivebornNumberProperty.Changing += LivebornNumberProperty_Changing;
            
            #endregion #LivebornNumberEntityProperty
				
            #region StillbornNumberEntityProperty
            /* CodeDom Generation */
            
            StillbornNumberProperty.Changed += StillbornNumberProperty_Changed;
            StillbornNumberProperty.Changing += StillbornNumberProperty_Changing;
            
            #endregion #StillbornNumberEntityProperty
				
            #region TotalBornNumberEntityProperty
            /* CodeDom Generation */
            
            TotalBornNumberProperty.Changed += TotalBornNumberProperty_Changed;
            
            #endregion #TotalBornNumberEntityProperty
				
            #region MummifiedNumberEntityProperty
            /* CodeDom Generation */
            
            MummifiedNumberProperty.Changed += MummifiedNumberProperty_Changed;
            
            #endregion #MummifiedNumberEntityProperty
				
            #region FemaleLivebornNumberEntityProperty
            /* CodeDom Generation */
            
            FemaleLivebornNumberProperty.Changed += FemaleLivebornNumberProperty_Changed;
            
            #endregion #FemaleLivebornNumberEntityProperty
				
            #region MaleLivebornNumberEntityProperty
            /* CodeDom Generation */
            
            MaleLivebornNumberProperty.Changed += MaleLivebornNumberProperty_Changed;
            
            #endregion #MaleLivebornNumberEntityProperty
				
            #region AdoptedNumberEntityProperty
            /* CodeDom Generation */
            
            AdoptedNumberProperty.Changing += AdoptedNumberProperty_Changing;
            
            #endregion #AdoptedNumberEntityProperty
				
            #region RemovedNumberEntityProperty
            /* CodeDom Generation */
            
            RemovedNumberProperty.Changing += RemovedNumberProperty_Changing;
            
            #endregion #RemovedNumberEntityProperty
				
            #region DeadNumberEntityProperty
            /* CodeDom Generation */
            
            DeadNumberProperty.Changing += DeadNumberProperty_Changing;
            
            #endregion #DeadNumberEntityProperty
				
            #region KeptNumberEntityProperty
            /* CodeDom Generation */
            
            KeptNumberProperty.Changed += KeptNumberProperty_Changed;
            KeptNumberProperty.Changing += KeptNumberProperty_Changing;
            
            #endregion #KeptNumberEntityProperty
				
            #region LivebornTotalWeightEntityProperty
            /* CodeDom Generation */
            
            LivebornTotalWeightProperty.Changed += LivebornTotalWeightProperty_Changed;
            
            #endregion #LivebornTotalWeightEntityProperty

            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += ThirdLookup_Initialize;

            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += FarrowingLookupBatch_Initialize;

            TotalBornNumberProperty.IsNullable = false;
            LivebornNumberProperty.IsNullable = false;
            StillbornNumberProperty.IsNullable = false;
            AdoptedNumberProperty.IsNullable = false;
            RemovedNumberProperty.IsNullable = false;
            DeadNumberProperty.IsNullable = false;

            TotalBornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            LivebornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            StillbornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            MummifiedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            MaleLivebornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            FemaleLivebornNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            AdoptedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            RemovedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            DeadNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            KeptNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

            LivebornTotalWeightProperty.FormatText = "#0.00";
            LivebornTotalWeightProperty.InputFormatText = "00.00";
            LivebornTotalWeightProperty.FixedDecimal = true;
            LivebornTotalWeightProperty.FixedInteger = true;
            LivebornTotalWeightProperty.FilterChar = "-";
            LivebornTotalWeightProperty.FilterCharMode = FilterCharMode.Left;
            LivebornTotalWeightProperty.MinValue = 0;
        }

        private static void LivebornAverageWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, decimal?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue > PreferenceLimit.LivebornWeightMaxWarning.GetValueOrDefault(decimal.MaxValue))
                {
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsCore.SowSheet.LivebornTotalWeightInvalid,
                                                      "Core.Breeding.SowSheets.Errors.LivebornAverageWeightMaxWarningInvalid",
                                                      PreferenceLimit.LivebornWeightMaxWarning.GetValueOrDefault(decimal.MaxValue));
                    return;
                }

                if (e.ProposedValue < PreferenceLimit.LivebornWeightMinWarning.GetValueOrDefault())
                {
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsCore.SowSheet.LivebornTotalWeightInvalid,
                                                      "Core.Breeding.SowSheets.Errors.LivebornAverageWeightMinWarningInvalid",
                                                      PreferenceLimit.LivebornWeightMinWarning.GetValueOrDefault());
                    return;
                }
            }
        }

        private static void LivebornTotalWeightProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, decimal?> e)
        {
            if (e.CurrentValue != null && e.EntityView.LivebornNumber != null)
            {
                e.EntityView.LivebornAverageWeight =
                    PRC.BreedingFarrowingRule.GetLivebornAverageWeight(e.EntityView.LivebornNumber.Value, e.CurrentValue.Value);
            }
            else
            {
                e.EntityView.LivebornAverageWeight = null;
            }
        }

        public SowSheetBreedingFarrowingView()
        {
        }

        private static void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // La recherche est levée avec la vue à laquelle elle est liée comme émetteur.
            var farrowingView = sender as SowSheetBreedingFarrowingView;
            if (farrowingView == null)
                return;
            e.Params.FarmId = (Guid)farrowingView.CurrentNavigationContext.FarmId;
            e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Breeder, ThirdType.SowsShopEmployee };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        private static void SowSheetBreedingFarrowingViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView> e)
        {
            SowSheetRule.InitializeFarrowingNumbers(e.NewEntity, e.EntityView.PreferenceInputProductionUnit);
            e.EntityView.InitializeValuesWithPreference();
            var remarkValuesPreviewedResult = e.EntityView.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                                              .LoadRemarkValuesPreviewed(e.NewEntity.PigletsRemarkValues.ConceptKind, e.NewEntity.PigletsRemarkValues.SubConceptKind);
            if (e.EntityView.CheckBusinessResult(remarkValuesPreviewedResult))
            {
                RemarkValuesView.CompleteRemarkValues(e.NewEntity.PigletsRemarkValues, remarkValuesPreviewedResult.Value);
            }

        }

        private static void SowSheetBreedingFarrowingViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView> e)
        {
            if (!e.EntityView.PigletMortalityValues.HasDataTotal)
            {
                e.EntityView.PigletMortalityValues.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);

                e.EntityView.PigletMortalityValues.DataTotal.InitTotals(e.EntityView.PigletMortalityValues);
            }

            e.EntityView.InitializeValuesWithPreference();

            if (e.EntityView.LivebornTotalWeight != null && e.EntityView.LivebornNumber != null)
            {
                e.EntityView.LivebornAverageWeight =
                    PRC.BreedingFarrowingRule.GetLivebornAverageWeight(e.EntityView.LivebornNumber.Value, e.EntityView.LivebornTotalWeight.Value);
            }
            else
            {
                e.EntityView.LivebornAverageWeight = null;
            }
        }

        private static void FarrowingLookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            var farrowingView = sender as SowSheetBreedingFarrowingView;
            if (farrowingView == null)
                return;
            UISowSheetView view = farrowingView.ParentView as UISowSheetView;
            SowSheetBreedingEvent fertilized = SowSheetRule.GetFertilizedCovering(farrowingView.Parity.GetValueOrDefault(),
                                                                                   farrowingView.EventDate,
                                                                                   view.UpdatingEntity.BreedingEvents);

            e.Params.Id = farrowingView.Id;
            e.Params.ProductionUnitId = farrowingView.ProductionUnitId;
            e.Params.Kind = farrowingView.Kind;
            e.Params.Nature = farrowingView.Nature;
            e.Params.BatchId = farrowingView.BatchId;
            e.Params.CoveringDate = fertilized == null ? (DateTime?)null : fertilized.EventDate;
            e.Params.FarrowingDate = farrowingView.EventDate;
            e.Params.WeaningDate = null;

            e.Params.PreviousBatchId = fertilized == null ? (Guid?)null : fertilized.BatchId;
        }

        private static void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            SowSheetBreedingFarrowingView farrowingView = e.EntityView.ParentView as SowSheetBreedingFarrowingView;
            if (farrowingView != null)
                e.EntityView.PigletMortalityValueDateInit = farrowingView.FarrowingDateInit;
        }

        private static void FemaleLivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn)
                {
                    if (e.EntityView.InitialFemaleLivebornNumber.HasValue && e.CurrentValue == null)
                    {
                        e.EntityView.FemaleLivebornNumber = 0;
                    }
                }

                if (e.EntityView.FemaleLivebornNumber != null && e.EntityView.LivebornNumber != null)
                {
                    e.EntityView.MaleLivebornNumber = e.EntityView.LivebornNumber.Value - e.EntityView.FemaleLivebornNumber.Value;
                }
                else
                {
                    e.EntityView.MaleLivebornNumber = null;
                }
            }
        }

        private static void MaleLivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLivebornValue == true)
                {
                    if (e.EntityView.InitialMaleLivebornNumber.HasValue && e.CurrentValue == null)
                    {
                        e.EntityView.MaleLivebornNumber = 0;
                    }
                }

                if (e.EntityView.MaleLivebornNumber != null && e.EntityView.LivebornNumber != null)
                {
                    e.EntityView.FemaleLivebornNumber = e.EntityView.LivebornNumber.Value - e.EntityView.MaleLivebornNumber.Value;
                }
                else
                {
                    e.EntityView.FemaleLivebornNumber = null;
                }
            }
        }

        private static void LivebornNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue > PreferenceLimit.LivebornNumberMaxWarning.GetValueOrDefault(int.MaxValue))
                {
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.LivebornNumberInvalid,
                                             "Core.Breeding.SowSheets.Errors.LivebornNumberMaxWarningInvalid",
                                             PreferenceLimit.LivebornNumberMaxWarning.GetValueOrDefault(int.MaxValue));
                }
            }
        }

        private static void LivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput)
            {
                if (e.CurrentValue != null)
                {
                    if (!e.EntityView.PreferenceInputProductionUnit.IsInputMaleLiveborn && !e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn && e.EntityView.MaleLivebornNumber != null)
                    {
                        e.EntityView.FemaleLivebornNumber = e.CurrentValue.Value - e.EntityView.MaleLivebornNumber.Value;
                    }
                    else if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLiveborn && e.EntityView.MaleLivebornNumber != null)
                    {
                        e.EntityView.FemaleLivebornNumber = e.CurrentValue.Value - e.EntityView.MaleLivebornNumber.Value;
                    }
                    else if (e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn && e.EntityView.FemaleLivebornNumber != null)
                    {
                        e.EntityView.MaleLivebornNumber = e.CurrentValue.Value - e.EntityView.FemaleLivebornNumber.Value;
                    }

                    if (e.EntityView.PreferenceInputProductionUnit.IsInputTotalBorn && e.EntityView.TotalBornNumber != null)
                    {
                        e.EntityView.StillbornNumber = e.EntityView.TotalBornNumber.Value - e.CurrentValue.Value;
                    }
                    else if (e.EntityView.PreferenceInputProductionUnit.IsInputStillborn && e.EntityView.StillbornNumber != null)
                    {
                        e.EntityView.TotalBornNumber = e.EntityView.StillbornNumber.Value + e.CurrentValue.Value;
                    }
                }
            }

            if (e.CurrentValue != null && e.EntityView.LivebornTotalWeight != null)
            {
                e.EntityView.LivebornAverageWeight =
                PRC.BreedingFarrowingRule.GetLivebornAverageWeight(e.CurrentValue.Value, e.EntityView.LivebornTotalWeight.Value);
            }
            else
            {
                e.EntityView.LivebornAverageWeight = null;
            }
        }

        private static void TotalBornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput)
            {
                if (e.CurrentValue != null && e.EntityView.LivebornNumber != null)
                {
                    e.EntityView.StillbornNumber = e.CurrentValue.Value - e.EntityView.LivebornNumber.Value;
                }
                else
                {
                    e.EntityView.StillbornNumber = 0;
                }
            }
        }

        private static void StillbornNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.ProposedValue != null && e.EntityView.PreferenceInputProductionUnit.IsInputStillborn)
            {
                if (e.ProposedValue > PreferenceLimit.StillbornNumberMaxWarning.GetValueOrDefault(int.MaxValue))
                {
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.StillbornNumberInvalid,
                                               "Core.Breeding.SowSheets.Errors.StillbornNumberMaxWarningInvalid",
                                               PreferenceLimit.StillbornNumberMaxWarning.GetValueOrDefault(int.MaxValue));
                }
            }
        }

        private static void StillbornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput)
            {
                if (e.CurrentValue != null && e.EntityView.LivebornNumber != null)
                {
                    e.EntityView.TotalBornNumber = e.CurrentValue.Value + e.EntityView.LivebornNumber.Value;
                }
                else
                {
                    e.EntityView.TotalBornNumber = 0;
                }
            }
        }

        private static void MummifiedNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.EntityView.PreferenceInputProductionUnit.IsInputMummified)
            {
                if (e.EntityView.InitialMummifiedNumber.HasValue && e.CurrentValue == null)
                {
                    e.EntityView.MummifiedNumber = 0;
                }
            }
        }

        private static void KeptNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.ProposedValue != null)
            {
                if (PreferenceLimit.TotalBornAndMummifiedNumberMax != null)
                {
                    if (e.ProposedValue > PreferenceLimit.TotalBornAndMummifiedNumberMax.Value)
                    {
                        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.Farrowing.KeptNumberTotalBornAndMummifiedMax,
                                                       "Core.Breeding.Inputs.Farrowings.Errors.KeptNumberTotalBornAndMummifiedMax",
                                                       PreferenceLimit.TotalBornAndMummifiedNumberMax.Value);
                    }
                }
            }
        }

        private static void KeptNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.EntityView.PreferenceInputProductionUnit.IsInputKept)
            {
                if (e.EntityView.InitialKeptNumber.HasValue && e.CurrentValue == null)
                {
                    e.EntityView.KeptNumber = 0;
                }
            }
        }


        private static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value > PreferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.DeadNumberInvalid,
                                                 "Core.Breeding.SowSheets.Errors.DeadNumberMaxInvalid",
                                                 PreferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue));
                }


            }
        }

        private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue.Value > PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid,
                                                 "Core.Breeding.SowSheets.Errors.AdoptedNumberMaxInvalid",
                                                 PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
                }
            }
        }

        private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView, int?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue > PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.RemovedNumberInvalid,
                                                 "Core.Breeding.SowSheets.Errors.RemovedNumberMaxInvalid",
                                                 PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
                }
            }
        }


        public int? InitialKeptNumber { get; set; }

        public int? InitialMummifiedNumber { get; set; }

        public int? InitialMaleLivebornNumber { get; set; }

        public int? InitialFemaleLivebornNumber { get; set; }

        public decimal? InitialLivebornTotalWeight { get; set; }

        public void InitializeValuesWithPreference()
        {
            this.InitialMaleLivebornNumber = this.Entity.MaleLivebornNumber;
            this.InitialFemaleLivebornNumber = this.Entity.FemaleLivebornNumber;
            this.InitialMummifiedNumber = this.Entity.MummifiedNumber;
            this.InitialKeptNumber = this.Entity.KeptNumber;
            this.InitialLivebornTotalWeight = this.Entity.LivebornTotalWeight;
        }

        #region EntityViewProperties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LivebornNumber
        {
            get { return base.GetValue<int?>(LivebornNumberProperty); }
            set { base.SetValue(LivebornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? StillbornNumber
        {
            get { return base.GetValue<int?>(StillbornNumberProperty); }
            set { base.SetValue(StillbornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? TotalBornNumber
        {
            get { return base.GetValue<int?>(TotalBornNumberProperty); }
            set { base.SetValue(TotalBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MummifiedNumber
        {
            get { return base.GetValue<int?>(MummifiedNumberProperty); }
            set { base.SetValue(MummifiedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaleLivebornNumber
        {
            get { return base.GetValue<int?>(MaleLivebornNumberProperty); }
            set { base.SetValue(MaleLivebornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FemaleLivebornNumber
        {
            get { return base.GetValue<int?>(FemaleLivebornNumberProperty); }
            set { base.SetValue(FemaleLivebornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AdoptedNumber
        {
            get { return base.GetValue<int?>(AdoptedNumberProperty); }
            set { base.SetValue(AdoptedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? RemovedNumber
        {
            get { return base.GetValue<int?>(RemovedNumberProperty); }
            set { base.SetValue(RemovedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DeadNumber
        {
            get { return base.GetValue<int?>(DeadNumberProperty); }
            set { base.SetValue(DeadNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? KeptNumber
        {
            get { return base.GetValue<int?>(KeptNumberProperty); }
            set { base.SetValue(KeptNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LivebornTotalWeight
        {
            get { return base.GetValue<decimal?>(LivebornTotalWeightProperty); }
            set { base.SetValue(LivebornTotalWeightProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OperatorThirdId
        {
            get { return base.GetValue<Guid?>(OperatorThirdIdProperty); }
            set { base.SetValue(OperatorThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView PigletsRemarkValues
        {
            get { return base.GetValue<RemarkValuesView>(PigletsRemarkValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<PigletMortalityValueView> PigletMortalityValues
        {
            get { return base.GetValue<ListView<PigletMortalityValueView>>(PigletMortalityValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistChild
        {
            get { return base.GetValue<bool?>(ExistChildProperty); }
            set { base.SetValue(ExistChildProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ChildBreedId
        {
            get { return base.GetValue<Guid?>(ChildBreedIdProperty); }
            set { base.SetValue(ChildBreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistBreederTattooing
        {
            get { return base.GetValue<bool?>(ExistBreederTattooingProperty); }
            set { base.SetValue(ExistBreederTattooingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FemalesTattooingNumber
        {
            get { return base.GetValue<int?>(FemalesTattooingNumberProperty); }
            set { base.SetValue(FemalesTattooingNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MalesTattooingNumber
        {
            get { return base.GetValue<int?>(MalesTattooingNumberProperty); }
            set { base.SetValue(MalesTattooingNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? StillbornsTattooingNumber
        {
            get { return base.GetValue<int?>(StillbornsTattooingNumberProperty); }
            set { base.SetValue(StillbornsTattooingNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? TattooingsMortalityMinDate
        {
            get { return base.GetValue<DateTime?>(TattooingsMortalityMinDateProperty); }
            set { base.SetValue(TattooingsMortalityMinDateProperty, value); }
        }

        #endregion EntityViewProperties
    }
}
