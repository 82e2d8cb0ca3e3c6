using System;
using System.CodeDom.Compiler;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class SowCareerResultSemiElaboratedCriterionView : EntityViewBase<SowCareerResultSemiElaboratedCriterion>
    {
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView> SowCareerResultSemiElaboratedCriterionViewInstance = new EntityInstanceProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView>();

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, Guid>("ProductionUnitId");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, Guid>("BreederId");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, string>("AdditionalNo");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> ParityProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("Parity");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> CoveringNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("CoveringNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> ParityWithCoveringNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("ParityWithCoveringNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> QualifiedCoveringNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("QualifiedCoveringNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FertilizingCoveringNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FertilizingCoveringNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FirstCoveringAgeNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FirstCoveringAgeNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FirstCoveringAgeSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FirstCoveringAgeSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalEntryFirstCoveringNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalEntryFirstCoveringNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalEntryFirstCoveringSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalEntryFirstCoveringSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalEntryFertilizingCoveringNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalEntryFertilizingCoveringNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalEntryFertilizingCoveringSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalEntryFertilizingCoveringSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalISS1NumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalISS1Number");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalISS1SumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalISS1Sum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> IntervalISSFNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("IntervalISSFNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> IntervalISSFSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("IntervalISSFSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> CoveringTMBNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("CoveringTMBNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> ParityTMBNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("ParityTMBNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FirstFarrowingAgeNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FirstFarrowingAgeNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FirstFarrowingAgeSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FirstFarrowingAgeSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FarrowingAgeNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FarrowingAgeNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FarrowingAgeSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FarrowingAgeSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> PregnancyDurationNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("PregnancyDurationNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> PregnancyDurationSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("PregnancyDurationSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalIMBNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalIMBNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalIMBSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalIMBSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("LateAbortionParityNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FarrowingParityNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> LiveBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("LiveBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> LiveBornWithWeightNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("LiveBornWithWeightNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> LiveBornWeightSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("LiveBornWeightSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FarrowingWithMaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FarrowingWithMaleLiveBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("MaleLiveBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FemaleLiveBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> StillBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("StillBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FarrowingWithMummifiedNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FarrowingWithMummifiedNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("MummifiedNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> FarrowingWithKeptNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("FarrowingWithKeptNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> PotentialKeptNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("PotentialKeptNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> KeptNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("KeptNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("LastWeanedLitterParity");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningParityNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningLiveBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningLiveBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningStillBornNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningStillBornNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningAdoptedNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningAdoptedNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningRemovedNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningRemovedNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningDeadNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeaningWeanedByNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> AllWeaningsAdoptedNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("AllWeaningsAdoptedNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> AllWeaningsRemovedNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("AllWeaningsRemovedNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> AllWeaningsDeadNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("AllWeaningsDeadNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> AllWeaningsWeanedByNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("AllWeaningsWeanedByNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> AllWeaningsWeanedByAgeSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("AllWeaningsWeanedByAgeSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> AllWeaningsWeanedByWithWeightNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("AllWeaningsWeanedByWithWeightNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> AllWeaningsWeanedByWeightSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("AllWeaningsWeanedByWeightSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> OutputNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("OutputNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> OutputAgeSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("OutputAgeSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> OutputParitySumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("OutputParitySum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalLastWeaningOutputNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalLastWeaningOutputNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalLastWeaningOutputSumProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalLastWeaningOutputSum");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> LiveBornCareerNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("LiveBornCareerNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> StillBornCareerNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("StillBornCareerNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> WeanedByCareerNumberProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("WeanedByCareerNumber");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalFirstCoveringLastFarrowingDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalFirstCoveringLastFarrowingDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> IntervalFirstCoveringLastWeaningDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("IntervalFirstCoveringLastWeaningDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodBeforeFirstCoveringDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodBeforeFertilizingCoveringDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodAbortionPregnancyDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodPregnancyDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodLactationDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodWaitingCoveringDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodBeforeOutPutDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, decimal?>("PeriodProductionDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?> BreederAgeDaysProperty = new EntityValueProperty<SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView, int?>("BreederAgeDays");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return this.GetValue(BreederIdProperty);
            }
            set
            {
                this.SetValue(BreederIdProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return this.GetValue(AdditionalNoProperty);
            }
            set
            {
                this.SetValue(AdditionalNoProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? Parity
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

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? CoveringNumber
        {
            get
            {
                return this.GetValue(CoveringNumberProperty);
            }
            set
            {
                this.SetValue(CoveringNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? ParityWithCoveringNumber
        {
            get
            {
                return this.GetValue(ParityWithCoveringNumberProperty);
            }
            set
            {
                this.SetValue(ParityWithCoveringNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? QualifiedCoveringNumber
        {
            get
            {
                return this.GetValue(QualifiedCoveringNumberProperty);
            }
            set
            {
                this.SetValue(QualifiedCoveringNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FertilizingCoveringNumber
        {
            get
            {
                return this.GetValue(FertilizingCoveringNumberProperty);
            }
            set
            {
                this.SetValue(FertilizingCoveringNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FirstCoveringAgeNumber
        {
            get
            {
                return this.GetValue(FirstCoveringAgeNumberProperty);
            }
            set
            {
                this.SetValue(FirstCoveringAgeNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FirstCoveringAgeSum
        {
            get
            {
                return this.GetValue(FirstCoveringAgeSumProperty);
            }
            set
            {
                this.SetValue(FirstCoveringAgeSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalEntryFirstCoveringNumber
        {
            get
            {
                return this.GetValue(IntervalEntryFirstCoveringNumberProperty);
            }
            set
            {
                this.SetValue(IntervalEntryFirstCoveringNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalEntryFirstCoveringSum
        {
            get
            {
                return this.GetValue(IntervalEntryFirstCoveringSumProperty);
            }
            set
            {
                this.SetValue(IntervalEntryFirstCoveringSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalEntryFertilizingCoveringNumber
        {
            get
            {
                return this.GetValue(IntervalEntryFertilizingCoveringNumberProperty);
            }
            set
            {
                this.SetValue(IntervalEntryFertilizingCoveringNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalEntryFertilizingCoveringSum
        {
            get
            {
                return this.GetValue(IntervalEntryFertilizingCoveringSumProperty);
            }
            set
            {
                this.SetValue(IntervalEntryFertilizingCoveringSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalISS1Number
        {
            get
            {
                return this.GetValue(IntervalISS1NumberProperty);
            }
            set
            {
                this.SetValue(IntervalISS1NumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalISS1Sum
        {
            get
            {
                return this.GetValue(IntervalISS1SumProperty);
            }
            set
            {
                this.SetValue(IntervalISS1SumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalISSFNumber
        {
            get
            {
                return this.GetValue(IntervalISSFNumberProperty);
            }
            set
            {
                this.SetValue(IntervalISSFNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalISSFSum
        {
            get
            {
                return this.GetValue(IntervalISSFSumProperty);
            }
            set
            {
                this.SetValue(IntervalISSFSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? CoveringTMBNumber
        {
            get
            {
                return this.GetValue(CoveringTMBNumberProperty);
            }
            set
            {
                this.SetValue(CoveringTMBNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? ParityTMBNumber
        {
            get
            {
                return this.GetValue(ParityTMBNumberProperty);
            }
            set
            {
                this.SetValue(ParityTMBNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FirstFarrowingAgeNumber
        {
            get
            {
                return this.GetValue(FirstFarrowingAgeNumberProperty);
            }
            set
            {
                this.SetValue(FirstFarrowingAgeNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FirstFarrowingAgeSum
        {
            get
            {
                return this.GetValue(FirstFarrowingAgeSumProperty);
            }
            set
            {
                this.SetValue(FirstFarrowingAgeSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FarrowingAgeNumber
        {
            get
            {
                return this.GetValue(FarrowingAgeNumberProperty);
            }
            set
            {
                this.SetValue(FarrowingAgeNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FarrowingAgeSum
        {
            get
            {
                return this.GetValue(FarrowingAgeSumProperty);
            }
            set
            {
                this.SetValue(FarrowingAgeSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? PregnancyDurationNumber
        {
            get
            {
                return this.GetValue(PregnancyDurationNumberProperty);
            }
            set
            {
                this.SetValue(PregnancyDurationNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? PregnancyDurationSum
        {
            get
            {
                return this.GetValue(PregnancyDurationSumProperty);
            }
            set
            {
                this.SetValue(PregnancyDurationSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalIMBNumber
        {
            get
            {
                return this.GetValue(IntervalIMBNumberProperty);
            }
            set
            {
                this.SetValue(IntervalIMBNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalIMBSum
        {
            get
            {
                return this.GetValue(IntervalIMBSumProperty);
            }
            set
            {
                this.SetValue(IntervalIMBSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? LateAbortionParityNumber
        {
            get
            {
                return this.GetValue(LateAbortionParityNumberProperty);
            }
            set
            {
                this.SetValue(LateAbortionParityNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FarrowingParityNumber
        {
            get
            {
                return this.GetValue(FarrowingParityNumberProperty);
            }
            set
            {
                this.SetValue(FarrowingParityNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? LiveBornNumber
        {
            get
            {
                return this.GetValue(LiveBornNumberProperty);
            }
            set
            {
                this.SetValue(LiveBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? LiveBornWithWeightNumber
        {
            get
            {
                return this.GetValue(LiveBornWithWeightNumberProperty);
            }
            set
            {
                this.SetValue(LiveBornWithWeightNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LiveBornWeightSum
        {
            get
            {
                return this.GetValue(LiveBornWeightSumProperty);
            }
            set
            {
                this.SetValue(LiveBornWeightSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FarrowingWithMaleLiveBornNumber
        {
            get
            {
                return this.GetValue(FarrowingWithMaleLiveBornNumberProperty);
            }
            set
            {
                this.SetValue(FarrowingWithMaleLiveBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaleLiveBornNumber
        {
            get
            {
                return this.GetValue(MaleLiveBornNumberProperty);
            }
            set
            {
                this.SetValue(MaleLiveBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FemaleLiveBornNumber
        {
            get
            {
                return this.GetValue(FemaleLiveBornNumberProperty);
            }
            set
            {
                this.SetValue(FemaleLiveBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? StillBornNumber
        {
            get
            {
                return this.GetValue(StillBornNumberProperty);
            }
            set
            {
                this.SetValue(StillBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FarrowingWithMummifiedNumber
        {
            get
            {
                return this.GetValue(FarrowingWithMummifiedNumberProperty);
            }
            set
            {
                this.SetValue(FarrowingWithMummifiedNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MummifiedNumber
        {
            get
            {
                return this.GetValue(MummifiedNumberProperty);
            }
            set
            {
                this.SetValue(MummifiedNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FarrowingWithKeptNumber
        {
            get
            {
                return this.GetValue(FarrowingWithKeptNumberProperty);
            }
            set
            {
                this.SetValue(FarrowingWithKeptNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? PotentialKeptNumber
        {
            get
            {
                return this.GetValue(PotentialKeptNumberProperty);
            }
            set
            {
                this.SetValue(PotentialKeptNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? KeptNumber
        {
            get
            {
                return this.GetValue(KeptNumberProperty);
            }
            set
            {
                this.SetValue(KeptNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? LastWeanedLitterParity
        {
            get
            {
                return this.GetValue(LastWeanedLitterParityProperty);
            }
            set
            {
                this.SetValue(LastWeanedLitterParityProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningParityNumber
        {
            get
            {
                return this.GetValue(WeaningParityNumberProperty);
            }
            set
            {
                this.SetValue(WeaningParityNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningLiveBornNumber
        {
            get
            {
                return this.GetValue(WeaningLiveBornNumberProperty);
            }
            set
            {
                this.SetValue(WeaningLiveBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningStillBornNumber
        {
            get
            {
                return this.GetValue(WeaningStillBornNumberProperty);
            }
            set
            {
                this.SetValue(WeaningStillBornNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningAdoptedNumber
        {
            get
            {
                return this.GetValue(WeaningAdoptedNumberProperty);
            }
            set
            {
                this.SetValue(WeaningAdoptedNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningRemovedNumber
        {
            get
            {
                return this.GetValue(WeaningRemovedNumberProperty);
            }
            set
            {
                this.SetValue(WeaningRemovedNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningDeadNumber
        {
            get
            {
                return this.GetValue(WeaningDeadNumberProperty);
            }
            set
            {
                this.SetValue(WeaningDeadNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeaningWeanedByNumber
        {
            get
            {
                return this.GetValue(WeaningWeanedByNumberProperty);
            }
            set
            {
                this.SetValue(WeaningWeanedByNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AllWeaningsAdoptedNumber
        {
            get
            {
                return this.GetValue(AllWeaningsAdoptedNumberProperty);
            }
            set
            {
                this.SetValue(AllWeaningsAdoptedNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AllWeaningsRemovedNumber
        {
            get
            {
                return this.GetValue(AllWeaningsRemovedNumberProperty);
            }
            set
            {
                this.SetValue(AllWeaningsRemovedNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AllWeaningsDeadNumber
        {
            get
            {
                return this.GetValue(AllWeaningsDeadNumberProperty);
            }
            set
            {
                this.SetValue(AllWeaningsDeadNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AllWeaningsWeanedByNumber
        {
            get
            {
                return this.GetValue(AllWeaningsWeanedByNumberProperty);
            }
            set
            {
                this.SetValue(AllWeaningsWeanedByNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AllWeaningsWeanedByAgeSum
        {
            get
            {
                return this.GetValue(AllWeaningsWeanedByAgeSumProperty);
            }
            set
            {
                this.SetValue(AllWeaningsWeanedByAgeSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? AllWeaningsWeanedByWithWeightNumber
        {
            get
            {
                return this.GetValue(AllWeaningsWeanedByWithWeightNumberProperty);
            }
            set
            {
                this.SetValue(AllWeaningsWeanedByWithWeightNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AllWeaningsWeanedByWeightSum
        {
            get
            {
                return this.GetValue(AllWeaningsWeanedByWeightSumProperty);
            }
            set
            {
                this.SetValue(AllWeaningsWeanedByWeightSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? OutputNumber
        {
            get
            {
                return this.GetValue(OutputNumberProperty);
            }
            set
            {
                this.SetValue(OutputNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? OutputAgeSum
        {
            get
            {
                return this.GetValue(OutputAgeSumProperty);
            }
            set
            {
                this.SetValue(OutputAgeSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? OutputParitySum
        {
            get
            {
                return this.GetValue(OutputParitySumProperty);
            }
            set
            {
                this.SetValue(OutputParitySumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalLastWeaningOutputNumber
        {
            get
            {
                return this.GetValue(IntervalLastWeaningOutputNumberProperty);
            }
            set
            {
                this.SetValue(IntervalLastWeaningOutputNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalLastWeaningOutputSum
        {
            get
            {
                return this.GetValue(IntervalLastWeaningOutputSumProperty);
            }
            set
            {
                this.SetValue(IntervalLastWeaningOutputSumProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? LiveBornCareerNumber
        {
            get
            {
                return this.GetValue(LiveBornCareerNumberProperty);
            }
            set
            {
                this.SetValue(LiveBornCareerNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? StillBornCareerNumber
        {
            get
            {
                return this.GetValue(StillBornCareerNumberProperty);
            }
            set
            {
                this.SetValue(StillBornCareerNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WeanedByCareerNumber
        {
            get
            {
                return this.GetValue(WeanedByCareerNumberProperty);
            }
            set
            {
                this.SetValue(WeanedByCareerNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalFirstCoveringLastFarrowingDays
        {
            get
            {
                return this.GetValue(IntervalFirstCoveringLastFarrowingDaysProperty);
            }
            set
            {
                this.SetValue(IntervalFirstCoveringLastFarrowingDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? IntervalFirstCoveringLastWeaningDays
        {
            get
            {
                return this.GetValue(IntervalFirstCoveringLastWeaningDaysProperty);
            }
            set
            {
                this.SetValue(IntervalFirstCoveringLastWeaningDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeFirstCoveringDays
        {
            get
            {
                return this.GetValue(PeriodBeforeFirstCoveringDaysProperty);
            }
            set
            {
                this.SetValue(PeriodBeforeFirstCoveringDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeFertilizingCoveringDays
        {
            get
            {
                return this.GetValue(PeriodBeforeFertilizingCoveringDaysProperty);
            }
            set
            {
                this.SetValue(PeriodBeforeFertilizingCoveringDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodAbortionPregnancyDays
        {
            get
            {
                return this.GetValue(PeriodAbortionPregnancyDaysProperty);
            }
            set
            {
                this.SetValue(PeriodAbortionPregnancyDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodPregnancyDays
        {
            get
            {
                return this.GetValue(PeriodPregnancyDaysProperty);
            }
            set
            {
                this.SetValue(PeriodPregnancyDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodLactationDays
        {
            get
            {
                return this.GetValue(PeriodLactationDaysProperty);
            }
            set
            {
                this.SetValue(PeriodLactationDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodWaitingCoveringDays
        {
            get
            {
                return this.GetValue(PeriodWaitingCoveringDaysProperty);
            }
            set
            {
                this.SetValue(PeriodWaitingCoveringDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeOutPutDays
        {
            get
            {
                return this.GetValue(PeriodBeforeOutPutDaysProperty);
            }
            set
            {
                this.SetValue(PeriodBeforeOutPutDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodProductionDays
        {
            get
            {
                return this.GetValue(PeriodProductionDaysProperty);
            }
            set
            {
                this.SetValue(PeriodProductionDaysProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? BreederAgeDays
        {
            get
            {
                return this.GetValue(BreederAgeDaysProperty);
            }
            set
            {
                this.SetValue(BreederAgeDaysProperty, value);
            }
        }
    }
}
