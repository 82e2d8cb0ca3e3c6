namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class ActivityFollowUpSemiElaboratedCriterionView : EntityViewBase<ActivityFollowUpSemiElaboratedCriterion> {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView> ActivityFollowUpSemiElaboratedCriterionViewInstance = new EntityInstanceProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Guid> ProductionUnitIdProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Guid>("ProductionUnitId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, DateTimeInterval, DateTimeIntervalView> IntervalProperty = new EntityReferenceProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, DateTimeInterval, DateTimeIntervalView>("Interval");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Guid>> GroupingLocalizationIdProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Guid>>("GroupingLocalizationId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> CoveringNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("CoveringNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> CoveringGiltNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("CoveringGiltNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> CoveringOnCoveringNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("CoveringOnCoveringNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> QualifiedCoveringNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("QualifiedCoveringNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> FertilizingCoveringNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("FertilizingCoveringNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> IntervalISS1NumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("IntervalISS1Number");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> IntervalISS1SumProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("IntervalISS1Sum");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> AbortionNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("AbortionNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> FarrowingNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("FarrowingNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> LiveBornNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("LiveBornNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> StillBornNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("StillBornNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> FarrowingWithMummifiedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("FarrowingWithMummifiedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> MummifiedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("MummifiedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> FarrowingWithKeptNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("FarrowingWithKeptNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> KeptNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("KeptNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> PigletMortalityNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("PigletMortalityNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> WeaningNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("WeaningNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> WeaningLiveBornNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("WeaningLiveBornNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> WeaningStillBornNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("WeaningStillBornNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> WeaningAdoptedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("WeaningAdoptedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> WeaningRemovedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("WeaningRemovedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> WeaningWeanedByNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("WeaningWeanedByNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> AdoptiveWeaningNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("AdoptiveWeaningNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> AdoptiveWeaningAdoptedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("AdoptiveWeaningAdoptedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> AdoptiveWeaningRemovedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("AdoptiveWeaningRemovedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("AdoptiveWeaningWeanedByNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> ArtificialWeaningNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("ArtificialWeaningNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> ArtificialWeaningAdoptedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("ArtificialWeaningAdoptedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> ArtificialWeaningRemovedNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("ArtificialWeaningRemovedNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> ArtificialWeaningWeanedByNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("ArtificialWeaningWeanedByNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> EntryFemaleNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("EntryFemaleNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> OutputFemaleNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("OutputFemaleNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> OutputFemaleDeadNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("OutputFemaleDeadNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>> LiveStockFemaleNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Int32>>("LiveStockFemaleNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Decimal>> CumulativeWeanedByNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Decimal>>("CumulativeWeanedByNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Decimal>> CumulativeGoalWeanedByNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Decimal>>("CumulativeGoalWeanedByNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Decimal>> CumulativeGapWeanedByNumberProperty = new EntityValueProperty<ActivityFollowUpSemiElaboratedCriterion, ActivityFollowUpSemiElaboratedCriterionView, Nullable<Decimal>>("CumulativeGapWeanedByNumber");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId {
            get {
                return base.GetValue<Guid>(ProductionUnitIdProperty);
            }
            set {
                base.SetValue(ProductionUnitIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTimeIntervalView Interval {
            get {
                return base.GetValue<DateTimeIntervalView>(IntervalProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> GroupingLocalizationId {
            get {
                return base.GetValue<Nullable<Guid>>(GroupingLocalizationIdProperty);
            }
            set {
                base.SetValue(GroupingLocalizationIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> CoveringNumber {
            get {
                return base.GetValue<Nullable<Int32>>(CoveringNumberProperty);
            }
            set {
                base.SetValue(CoveringNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> CoveringGiltNumber {
            get {
                return base.GetValue<Nullable<Int32>>(CoveringGiltNumberProperty);
            }
            set {
                base.SetValue(CoveringGiltNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> CoveringOnCoveringNumber {
            get {
                return base.GetValue<Nullable<Int32>>(CoveringOnCoveringNumberProperty);
            }
            set {
                base.SetValue(CoveringOnCoveringNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> QualifiedCoveringNumber {
            get {
                return base.GetValue<Nullable<Int32>>(QualifiedCoveringNumberProperty);
            }
            set {
                base.SetValue(QualifiedCoveringNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> FertilizingCoveringNumber {
            get {
                return base.GetValue<Nullable<Int32>>(FertilizingCoveringNumberProperty);
            }
            set {
                base.SetValue(FertilizingCoveringNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> IntervalISS1Number {
            get {
                return base.GetValue<Nullable<Int32>>(IntervalISS1NumberProperty);
            }
            set {
                base.SetValue(IntervalISS1NumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> IntervalISS1Sum {
            get {
                return base.GetValue<Nullable<Int32>>(IntervalISS1SumProperty);
            }
            set {
                base.SetValue(IntervalISS1SumProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AbortionNumber {
            get {
                return base.GetValue<Nullable<Int32>>(AbortionNumberProperty);
            }
            set {
                base.SetValue(AbortionNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> FarrowingNumber {
            get {
                return base.GetValue<Nullable<Int32>>(FarrowingNumberProperty);
            }
            set {
                base.SetValue(FarrowingNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> LiveBornNumber {
            get {
                return base.GetValue<Nullable<Int32>>(LiveBornNumberProperty);
            }
            set {
                base.SetValue(LiveBornNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> StillBornNumber {
            get {
                return base.GetValue<Nullable<Int32>>(StillBornNumberProperty);
            }
            set {
                base.SetValue(StillBornNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> FarrowingWithMummifiedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(FarrowingWithMummifiedNumberProperty);
            }
            set {
                base.SetValue(FarrowingWithMummifiedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> MummifiedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(MummifiedNumberProperty);
            }
            set {
                base.SetValue(MummifiedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> FarrowingWithKeptNumber {
            get {
                return base.GetValue<Nullable<Int32>>(FarrowingWithKeptNumberProperty);
            }
            set {
                base.SetValue(FarrowingWithKeptNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> KeptNumber {
            get {
                return base.GetValue<Nullable<Int32>>(KeptNumberProperty);
            }
            set {
                base.SetValue(KeptNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> PigletMortalityNumber {
            get {
                return base.GetValue<Nullable<Int32>>(PigletMortalityNumberProperty);
            }
            set {
                base.SetValue(PigletMortalityNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeaningNumber {
            get {
                return base.GetValue<Nullable<Int32>>(WeaningNumberProperty);
            }
            set {
                base.SetValue(WeaningNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeaningLiveBornNumber {
            get {
                return base.GetValue<Nullable<Int32>>(WeaningLiveBornNumberProperty);
            }
            set {
                base.SetValue(WeaningLiveBornNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeaningStillBornNumber {
            get {
                return base.GetValue<Nullable<Int32>>(WeaningStillBornNumberProperty);
            }
            set {
                base.SetValue(WeaningStillBornNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeaningAdoptedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(WeaningAdoptedNumberProperty);
            }
            set {
                base.SetValue(WeaningAdoptedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeaningRemovedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(WeaningRemovedNumberProperty);
            }
            set {
                base.SetValue(WeaningRemovedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> WeaningWeanedByNumber {
            get {
                return base.GetValue<Nullable<Int32>>(WeaningWeanedByNumberProperty);
            }
            set {
                base.SetValue(WeaningWeanedByNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AdoptiveWeaningNumber {
            get {
                return base.GetValue<Nullable<Int32>>(AdoptiveWeaningNumberProperty);
            }
            set {
                base.SetValue(AdoptiveWeaningNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AdoptiveWeaningAdoptedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(AdoptiveWeaningAdoptedNumberProperty);
            }
            set {
                base.SetValue(AdoptiveWeaningAdoptedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AdoptiveWeaningRemovedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(AdoptiveWeaningRemovedNumberProperty);
            }
            set {
                base.SetValue(AdoptiveWeaningRemovedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AdoptiveWeaningWeanedByNumber {
            get {
                return base.GetValue<Nullable<Int32>>(AdoptiveWeaningWeanedByNumberProperty);
            }
            set {
                base.SetValue(AdoptiveWeaningWeanedByNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> ArtificialWeaningNumber {
            get {
                return base.GetValue<Nullable<Int32>>(ArtificialWeaningNumberProperty);
            }
            set {
                base.SetValue(ArtificialWeaningNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> ArtificialWeaningAdoptedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(ArtificialWeaningAdoptedNumberProperty);
            }
            set {
                base.SetValue(ArtificialWeaningAdoptedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> ArtificialWeaningRemovedNumber {
            get {
                return base.GetValue<Nullable<Int32>>(ArtificialWeaningRemovedNumberProperty);
            }
            set {
                base.SetValue(ArtificialWeaningRemovedNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> ArtificialWeaningWeanedByNumber {
            get {
                return base.GetValue<Nullable<Int32>>(ArtificialWeaningWeanedByNumberProperty);
            }
            set {
                base.SetValue(ArtificialWeaningWeanedByNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> EntryFemaleNumber {
            get {
                return base.GetValue<Nullable<Int32>>(EntryFemaleNumberProperty);
            }
            set {
                base.SetValue(EntryFemaleNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> OutputFemaleNumber {
            get {
                return base.GetValue<Nullable<Int32>>(OutputFemaleNumberProperty);
            }
            set {
                base.SetValue(OutputFemaleNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> OutputFemaleDeadNumber {
            get {
                return base.GetValue<Nullable<Int32>>(OutputFemaleDeadNumberProperty);
            }
            set {
                base.SetValue(OutputFemaleDeadNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> LiveStockFemaleNumber {
            get {
                return base.GetValue<Nullable<Int32>>(LiveStockFemaleNumberProperty);
            }
            set {
                base.SetValue(LiveStockFemaleNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Decimal> CumulativeWeanedByNumber {
            get {
                return base.GetValue<Nullable<Decimal>>(CumulativeWeanedByNumberProperty);
            }
            set {
                base.SetValue(CumulativeWeanedByNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Decimal> CumulativeGoalWeanedByNumber {
            get {
                return base.GetValue<Nullable<Decimal>>(CumulativeGoalWeanedByNumberProperty);
            }
            set {
                base.SetValue(CumulativeGoalWeanedByNumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Decimal> CumulativeGapWeanedByNumber {
            get {
                return base.GetValue<Nullable<Decimal>>(CumulativeGapWeanedByNumberProperty);
            }
            set {
                base.SetValue(CumulativeGapWeanedByNumberProperty, value);
            }
        }
    }
}
