using System;
using Lanlavik.Windows.Data;
using Entities = Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Windows;
using System.Windows.Media;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp
{
    /// <summary>
    /// Classe pour BatchResultCriterionView
    /// </summary>
    public class BatchResultCriterionView : EntityViewBase<BatchResultCriterion>
    {

        #region Attributs de classe
        /// <summary>
        /// ViewInstance de l'entité
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BatchResultCriterion, BatchResultCriterionView> BatchResultCriterionViewInstance = new EntityInstanceProperty<BatchResultCriterion, BatchResultCriterionView>();

        /// <summary>
        /// Description de la propriété EntityValueProperty GroupId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> GroupIdProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("GroupId");

        /// <summary>
        /// Description de la propriété EntityValueProperty StartDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> StartDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("StartDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty EndDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> EndDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("EndDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty GroupName
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.String> GroupNameProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.String>("GroupName");

        /// <summary>
        /// Description de la propriété EntityValueProperty GroupNameGraph
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.String> GroupNameGraphProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.String>("GroupNameGraph");

        /// <summary>
        /// Description de la propriété EntityValueProperty BatchId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Guid?> BatchIdProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Guid?>("BatchId");

        /// <summary>
        /// Description de la propriété EntityValueProperty BatchEventDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> BatchEventDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("BatchEventDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty CoveringDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> CoveringDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("CoveringDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty FarrowingDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> FarrowingDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("FarrowingDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty LastWeaningDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> LastWeaningDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("LastWeaningDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty TheoricaleWeaningDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?> TheoricaleWeaningDateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.DateTime?>("TheoricaleWeaningDate");

        /// <summary>
        /// Description de la propriété EntityValueProperty CoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> CoveringNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("CoveringNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty CoveringGiltNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> CoveringGiltNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("CoveringGiltNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty CoveringAverageAgeGilt
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> CoveringAverageAgeGiltProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("CoveringAverageAgeGilt");

        /// <summary>
        /// Description de la propriété EntityValueProperty FirstCoveringRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> FirstCoveringRateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("FirstCoveringRate");

        /// <summary>
        /// Description de la propriété EntityValueProperty FertilizingCoveringRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> FertilizingCoveringRateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("FertilizingCoveringRate");

        /// <summary>
        /// Description de la propriété EntityValueProperty FertilizingCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> FertilizingCoveringNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("FertilizingCoveringNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty UndefinedCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> UndefinedCoveringNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("UndefinedCoveringNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty NotFertilizingCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> NotFertilizingCoveringNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("NotFertilizingCoveringNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty CoveringOnCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> CoveringOnCoveringNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("CoveringOnCoveringNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty EmptyUltrasonographyNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> EmptyUltrasonographyNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("EmptyUltrasonographyNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty EmptyReformedFemaleNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> EmptyReformedFemaleNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("EmptyReformedFemaleNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty AbortionNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> AbortionNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("AbortionNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty FarrowingNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> FarrowingNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("FarrowingNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty FarrowingFirstParityNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> FarrowingFirstParityNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("FarrowingFirstParityNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty TotalBornByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> TotalBornByFirstParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("TotalBornByFirstParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty StillbornByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> StillbornByFirstParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("StillbornByFirstParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty LivebornByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> LivebornByFirstParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("LivebornByFirstParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty FarrowingAverageAgeFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> FarrowingAverageAgeFirstParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("FarrowingAverageAgeFirstParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty FarrowingRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> FarrowingRateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("FarrowingRate");

        /// <summary>
        /// Description de la propriété EntityValueProperty TotalBornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> TotalBornNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("TotalBornNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty LivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> LivebornNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("LivebornNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty MaleLivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> MaleLivebornNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("MaleLivebornNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty FemaleLivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> FemaleLivebornNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("FemaleLivebornNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty KeptNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> KeptNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("KeptNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty StillbornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> StillbornNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("StillbornNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty MummifiedNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> MummifiedNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("MummifiedNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty StillbornOnTotalBornRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> StillbornOnTotalBornRateProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("StillbornOnTotalBornRate");

        /// <summary>
        /// Description de la propriété EntityValueProperty EarlyLossRateOnLiveborn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> EarlyLossRateOnLivebornProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("EarlyLossRateOnLiveborn");

        /// <summary>
        /// Description de la propriété EntityValueProperty LivebornWeightAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> LivebornWeightAverageValueProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("LivebornWeightAverageValue");

        /// <summary>
        /// Description de la propriété EntityValueProperty AdoptedRemovedBalance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> AdoptedRemovedBalanceProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("AdoptedRemovedBalance");

        /// <summary>
        /// Description de la propriété EntityValueProperty TotalWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> TotalWeaningNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("TotalWeaningNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty AdoptiveWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> AdoptiveWeaningNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("AdoptiveWeaningNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty ArtificialWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> ArtificialWeaningNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("ArtificialWeaningNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty WeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> WeaningWeanedByNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("WeaningWeanedByNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty PartialWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> PartialWeaningWeanedByNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("PartialWeaningWeanedByNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty WeaningWeanedByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> WeaningWeanedByFirstParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("WeaningWeanedByFirstParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty TotalWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> TotalWeanedByNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("TotalWeanedByNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty AdoptiveWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("AdoptiveWeaningWeanedByNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty ArtificialWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> ArtificialWeaningWeanedByNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("ArtificialWeaningWeanedByNumber");

        /// <summary>
        /// Description de la propriété EntityValueProperty LossRateOnLiveborn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> LossRateOnLivebornProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("LossRateOnLiveborn");

        /// <summary>
        /// Description de la propriété EntityValueProperty LossRateOnArtificialWeaning
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> LossRateOnArtificialWeaningProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("LossRateOnArtificialWeaning");

        /// <summary>
        /// Description de la propriété EntityValueProperty LossRateOnTotalBorn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> LossRateOnTotalBornProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("LossRateOnTotalBorn");

        /// <summary>
        /// Description de la propriété EntityValueProperty WeanedByAgeAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> WeanedByAgeAverageValueProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("WeanedByAgeAverageValue");

        /// <summary>
        /// Description de la propriété EntityValueProperty WeanedByWeightAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> WeanedByWeightAverageValueProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("WeanedByWeightAverageValue");

        /// <summary>
        /// Description de la propriété EntityValueProperty WeanedByByYear
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> WeanedByByYearProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("WeanedByByYear");

        /// <summary>
        /// Description de la propriété EntityValueProperty MummifiedByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> MummifiedByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("MummifiedByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty TotalBornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> TotalBornByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("TotalBornByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty KeptByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> KeptByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("KeptByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty StillbornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> StillbornByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("StillbornByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty LivebornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> LivebornByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("LivebornByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty WeaningWeanedByByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> WeaningWeanedByByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("WeaningWeanedByByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty TotalWeanedByByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?> TotalWeanedByByParityProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Decimal?>("TotalWeanedByByParity");

        /// <summary>
        /// Description de la propriété EntityValueProperty ReformedFemalesOnWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?> ReformedFemalesOnWeaningNumberProperty = new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, global::System.Int32?>("ReformedFemalesOnWeaningNumber");

        #endregion

        #region Propriétés de l'entité

        /// <summary>
        /// Propriété GroupId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? GroupId
        {
            get { return base.GetValue<global::System.Int32?>(GroupIdProperty); }
            set { base.SetValue<global::System.Int32?>(GroupIdProperty, value); }
        }

        /// <summary>
        /// Propriété StartDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? StartDate
        {
            get { return base.GetValue<global::System.DateTime?>(StartDateProperty); }
            set { base.SetValue<global::System.DateTime?>(StartDateProperty, value); }
        }

        /// <summary>
        /// Propriété EndDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? EndDate
        {
            get { return base.GetValue<global::System.DateTime?>(EndDateProperty); }
            set { base.SetValue<global::System.DateTime?>(EndDateProperty, value); }
        }

        /// <summary>
        /// Propriété GroupName
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String GroupName
        {
            get { return base.GetValue<global::System.String>(GroupNameProperty); }
            set { base.SetValue<global::System.String>(GroupNameProperty, value); }
        }

        /// <summary>
        /// Propriété GroupNameGraph
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String GroupNameGraph
        {
            get { return base.GetValue<global::System.String>(GroupNameGraphProperty); }
            set { base.SetValue<global::System.String>(GroupNameGraphProperty, value); }
        }

        /// <summary>
        /// Propriété BatchId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid? BatchId
        {
            get { return base.GetValue<global::System.Guid?>(BatchIdProperty); }
            set { base.SetValue<global::System.Guid?>(BatchIdProperty, value); }
        }

        /// <summary>
        /// Propriété BatchEventDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? BatchEventDate
        {
            get { return base.GetValue<global::System.DateTime?>(BatchEventDateProperty); }
            set { base.SetValue<global::System.DateTime?>(BatchEventDateProperty, value); }
        }

        /// <summary>
        /// Propriété CoveringDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? CoveringDate
        {
            get { return base.GetValue<global::System.DateTime?>(CoveringDateProperty); }
            set { base.SetValue<global::System.DateTime?>(CoveringDateProperty, value); }
        }

        /// <summary>
        /// Propriété FarrowingDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? FarrowingDate
        {
            get { return base.GetValue<global::System.DateTime?>(FarrowingDateProperty); }
            set { base.SetValue<global::System.DateTime?>(FarrowingDateProperty, value); }
        }

        /// <summary>
        /// Propriété LastWeaningDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? LastWeaningDate
        {
            get { return base.GetValue<global::System.DateTime?>(LastWeaningDateProperty); }
            set { base.SetValue<global::System.DateTime?>(LastWeaningDateProperty, value); }
        }

        /// <summary>
        /// Propriété TheoricaleWeaningDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? TheoricaleWeaningDate
        {
            get { return base.GetValue<global::System.DateTime?>(TheoricaleWeaningDateProperty); }
            set { base.SetValue<global::System.DateTime?>(TheoricaleWeaningDateProperty, value); }
        }

        /// <summary>
        /// Propriété CoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? CoveringNumber
        {
            get { return base.GetValue<global::System.Int32?>(CoveringNumberProperty); }
            set { base.SetValue<global::System.Int32?>(CoveringNumberProperty, value); }
        }

        /// <summary>
        /// Propriété CoveringGiltNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? CoveringGiltNumber
        {
            get { return base.GetValue<global::System.Int32?>(CoveringGiltNumberProperty); }
            set { base.SetValue<global::System.Int32?>(CoveringGiltNumberProperty, value); }
        }

        /// <summary>
        /// Propriété CoveringAverageAgeGilt
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? CoveringAverageAgeGilt
        {
            get { return base.GetValue<global::System.Decimal?>(CoveringAverageAgeGiltProperty); }
            set { base.SetValue<global::System.Decimal?>(CoveringAverageAgeGiltProperty, value); }
        }

        /// <summary>
        /// Propriété FirstCoveringRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? FirstCoveringRate
        {
            get { return base.GetValue<global::System.Decimal?>(FirstCoveringRateProperty); }
            set { base.SetValue<global::System.Decimal?>(FirstCoveringRateProperty, value); }
        }

        /// <summary>
        /// Propriété FertilizingCoveringRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? FertilizingCoveringRate
        {
            get { return base.GetValue<global::System.Decimal?>(FertilizingCoveringRateProperty); }
            set { base.SetValue<global::System.Decimal?>(FertilizingCoveringRateProperty, value); }
        }

        /// <summary>
        /// Propriété FertilizingCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? FertilizingCoveringNumber
        {
            get { return base.GetValue<global::System.Int32?>(FertilizingCoveringNumberProperty); }
            set { base.SetValue<global::System.Int32?>(FertilizingCoveringNumberProperty, value); }
        }

        /// <summary>
        /// Propriété UndefinedCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? UndefinedCoveringNumber
        {
            get { return base.GetValue<global::System.Int32?>(UndefinedCoveringNumberProperty); }
            set { base.SetValue<global::System.Int32?>(UndefinedCoveringNumberProperty, value); }
        }

        /// <summary>
        /// Propriété NotFertilizingCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NotFertilizingCoveringNumber
        {
            get { return base.GetValue<global::System.Int32?>(NotFertilizingCoveringNumberProperty); }
            set { base.SetValue<global::System.Int32?>(NotFertilizingCoveringNumberProperty, value); }
        }

        /// <summary>
        /// Propriété CoveringOnCoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? CoveringOnCoveringNumber
        {
            get { return base.GetValue<global::System.Int32?>(CoveringOnCoveringNumberProperty); }
            set { base.SetValue<global::System.Int32?>(CoveringOnCoveringNumberProperty, value); }
        }

        /// <summary>
        /// Propriété EmptyUltrasonographyNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? EmptyUltrasonographyNumber
        {
            get { return base.GetValue<global::System.Int32?>(EmptyUltrasonographyNumberProperty); }
            set { base.SetValue<global::System.Int32?>(EmptyUltrasonographyNumberProperty, value); }
        }

        /// <summary>
        /// Propriété EmptyReformedFemaleNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? EmptyReformedFemaleNumber
        {
            get { return base.GetValue<global::System.Int32?>(EmptyReformedFemaleNumberProperty); }
            set { base.SetValue<global::System.Int32?>(EmptyReformedFemaleNumberProperty, value); }
        }

        /// <summary>
        /// Propriété AbortionNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? AbortionNumber
        {
            get { return base.GetValue<global::System.Int32?>(AbortionNumberProperty); }
            set { base.SetValue<global::System.Int32?>(AbortionNumberProperty, value); }
        }

        /// <summary>
        /// Propriété FarrowingNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? FarrowingNumber
        {
            get { return base.GetValue<global::System.Int32?>(FarrowingNumberProperty); }
            set { base.SetValue<global::System.Int32?>(FarrowingNumberProperty, value); }
        }

        /// <summary>
        /// Propriété FarrowingFirstParityNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? FarrowingFirstParityNumber
        {
            get { return base.GetValue<global::System.Int32?>(FarrowingFirstParityNumberProperty); }
            set { base.SetValue<global::System.Int32?>(FarrowingFirstParityNumberProperty, value); }
        }

        /// <summary>
        /// Propriété TotalBornByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? TotalBornByFirstParity
        {
            get { return base.GetValue<global::System.Decimal?>(TotalBornByFirstParityProperty); }
            set { base.SetValue<global::System.Decimal?>(TotalBornByFirstParityProperty, value); }
        }

        /// <summary>
        /// Propriété StillbornByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? StillbornByFirstParity
        {
            get { return base.GetValue<global::System.Decimal?>(StillbornByFirstParityProperty); }
            set { base.SetValue<global::System.Decimal?>(StillbornByFirstParityProperty, value); }
        }

        /// <summary>
        /// Propriété LivebornByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LivebornByFirstParity
        {
            get { return base.GetValue<global::System.Decimal?>(LivebornByFirstParityProperty); }
            set { base.SetValue<global::System.Decimal?>(LivebornByFirstParityProperty, value); }
        }

        /// <summary>
        /// Propriété FarrowingAverageAgeFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? FarrowingAverageAgeFirstParity
        {
            get { return base.GetValue<global::System.Decimal?>(FarrowingAverageAgeFirstParityProperty); }
            set { base.SetValue<global::System.Decimal?>(FarrowingAverageAgeFirstParityProperty, value); }
        }

        /// <summary>
        /// Propriété FarrowingRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? FarrowingRate
        {
            get { return base.GetValue<global::System.Decimal?>(FarrowingRateProperty); }
            set { base.SetValue<global::System.Decimal?>(FarrowingRateProperty, value); }
        }

        /// <summary>
        /// Propriété TotalBornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? TotalBornNumber
        {
            get { return base.GetValue<global::System.Int32?>(TotalBornNumberProperty); }
            set { base.SetValue<global::System.Int32?>(TotalBornNumberProperty, value); }
        }

        /// <summary>
        /// Propriété LivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? LivebornNumber
        {
            get { return base.GetValue<global::System.Int32?>(LivebornNumberProperty); }
            set { base.SetValue<global::System.Int32?>(LivebornNumberProperty, value); }
        }

        /// <summary>
        /// Propriété MaleLivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? MaleLivebornNumber
        {
            get { return base.GetValue<global::System.Int32?>(MaleLivebornNumberProperty); }
            set { base.SetValue<global::System.Int32?>(MaleLivebornNumberProperty, value); }
        }

        /// <summary>
        /// Propriété FemaleLivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? FemaleLivebornNumber
        {
            get { return base.GetValue<global::System.Int32?>(FemaleLivebornNumberProperty); }
            set { base.SetValue<global::System.Int32?>(FemaleLivebornNumberProperty, value); }
        }

        /// <summary>
        /// Propriété KeptNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? KeptNumber
        {
            get { return base.GetValue<global::System.Int32?>(KeptNumberProperty); }
            set { base.SetValue<global::System.Int32?>(KeptNumberProperty, value); }
        }

        /// <summary>
        /// Propriété StillbornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? StillbornNumber
        {
            get { return base.GetValue<global::System.Int32?>(StillbornNumberProperty); }
            set { base.SetValue<global::System.Int32?>(StillbornNumberProperty, value); }
        }

        /// <summary>
        /// Propriété MummifiedNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? MummifiedNumber
        {
            get { return base.GetValue<global::System.Int32?>(MummifiedNumberProperty); }
            set { base.SetValue<global::System.Int32?>(MummifiedNumberProperty, value); }
        }

        /// <summary>
        /// Propriété StillbornOnTotalBornRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? StillbornOnTotalBornRate
        {
            get { return base.GetValue<global::System.Decimal?>(StillbornOnTotalBornRateProperty); }
            set { base.SetValue<global::System.Decimal?>(StillbornOnTotalBornRateProperty, value); }
        }

        /// <summary>
        /// Propriété EarlyLossRateOnLiveborn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? EarlyLossRateOnLiveborn
        {
            get { return base.GetValue<global::System.Decimal?>(EarlyLossRateOnLivebornProperty); }
            set { base.SetValue<global::System.Decimal?>(EarlyLossRateOnLivebornProperty, value); }
        }

        /// <summary>
        /// Propriété LivebornWeightAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LivebornWeightAverageValue
        {
            get { return base.GetValue<global::System.Decimal?>(LivebornWeightAverageValueProperty); }
            set { base.SetValue<global::System.Decimal?>(LivebornWeightAverageValueProperty, value); }
        }

        /// <summary>
        /// Propriété AdoptedRemovedBalance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? AdoptedRemovedBalance
        {
            get { return base.GetValue<global::System.Int32?>(AdoptedRemovedBalanceProperty); }
            set { base.SetValue<global::System.Int32?>(AdoptedRemovedBalanceProperty, value); }
        }

        /// <summary>
        /// Propriété TotalWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? TotalWeaningNumber
        {
            get { return base.GetValue<global::System.Int32?>(TotalWeaningNumberProperty); }
            set { base.SetValue<global::System.Int32?>(TotalWeaningNumberProperty, value); }
        }

        /// <summary>
        /// Propriété AdoptiveWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? AdoptiveWeaningNumber
        {
            get { return base.GetValue<global::System.Int32?>(AdoptiveWeaningNumberProperty); }
            set { base.SetValue<global::System.Int32?>(AdoptiveWeaningNumberProperty, value); }
        }

        /// <summary>
        /// Propriété ArtificialWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? ArtificialWeaningNumber
        {
            get { return base.GetValue<global::System.Int32?>(ArtificialWeaningNumberProperty); }
            set { base.SetValue<global::System.Int32?>(ArtificialWeaningNumberProperty, value); }
        }

        /// <summary>
        /// Propriété WeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? WeaningWeanedByNumber
        {
            get { return base.GetValue<global::System.Int32?>(WeaningWeanedByNumberProperty); }
            set { base.SetValue<global::System.Int32?>(WeaningWeanedByNumberProperty, value); }
        }

        /// <summary>
        /// Propriété PartialWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? PartialWeaningWeanedByNumber
        {
            get { return base.GetValue<global::System.Int32?>(PartialWeaningWeanedByNumberProperty); }
            set { base.SetValue<global::System.Int32?>(PartialWeaningWeanedByNumberProperty, value); }
        }

        /// <summary>
        /// Propriété WeaningWeanedByFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeaningWeanedByFirstParity
        {
            get { return base.GetValue<global::System.Decimal?>(WeaningWeanedByFirstParityProperty); }
            set { base.SetValue<global::System.Decimal?>(WeaningWeanedByFirstParityProperty, value); }
        }

        /// <summary>
        /// Propriété TotalWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? TotalWeanedByNumber
        {
            get { return base.GetValue<global::System.Int32?>(TotalWeanedByNumberProperty); }
            set { base.SetValue<global::System.Int32?>(TotalWeanedByNumberProperty, value); }
        }

        /// <summary>
        /// Propriété AdoptiveWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? AdoptiveWeaningWeanedByNumber
        {
            get { return base.GetValue<global::System.Int32?>(AdoptiveWeaningWeanedByNumberProperty); }
            set { base.SetValue<global::System.Int32?>(AdoptiveWeaningWeanedByNumberProperty, value); }
        }

        /// <summary>
        /// Propriété ArtificialWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? ArtificialWeaningWeanedByNumber
        {
            get { return base.GetValue<global::System.Int32?>(ArtificialWeaningWeanedByNumberProperty); }
            set { base.SetValue<global::System.Int32?>(ArtificialWeaningWeanedByNumberProperty, value); }
        }

        /// <summary>
        /// Propriété LossRateOnLiveborn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LossRateOnLiveborn
        {
            get { return base.GetValue<global::System.Decimal?>(LossRateOnLivebornProperty); }
            set { base.SetValue<global::System.Decimal?>(LossRateOnLivebornProperty, value); }
        }

        /// <summary>
        /// Propriété LossRateOnArtificialWeaning
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LossRateOnArtificialWeaning
        {
            get { return base.GetValue<global::System.Decimal?>(LossRateOnArtificialWeaningProperty); }
            set { base.SetValue<global::System.Decimal?>(LossRateOnArtificialWeaningProperty, value); }
        }

        /// <summary>
        /// Propriété LossRateOnTotalBorn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LossRateOnTotalBorn
        {
            get { return base.GetValue<global::System.Decimal?>(LossRateOnTotalBornProperty); }
            set { base.SetValue<global::System.Decimal?>(LossRateOnTotalBornProperty, value); }
        }

        /// <summary>
        /// Propriété WeanedByAgeAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeanedByAgeAverageValue
        {
            get { return base.GetValue<global::System.Decimal?>(WeanedByAgeAverageValueProperty); }
            set { base.SetValue<global::System.Decimal?>(WeanedByAgeAverageValueProperty, value); }
        }

        /// <summary>
        /// Propriété WeanedByWeightAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeanedByWeightAverageValue
        {
            get { return base.GetValue<global::System.Decimal?>(WeanedByWeightAverageValueProperty); }
            set { base.SetValue<global::System.Decimal?>(WeanedByWeightAverageValueProperty, value); }
        }

        /// <summary>
        /// Propriété WeanedByByYear
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeanedByByYear
        {
            get { return base.GetValue<global::System.Decimal?>(WeanedByByYearProperty); }
            set { base.SetValue<global::System.Decimal?>(WeanedByByYearProperty, value); }
        }

        /// <summary>
        /// Propriété MummifiedByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? MummifiedByParity
        {
            get { return base.GetValue<global::System.Decimal?>(MummifiedByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(MummifiedByParityProperty, value); }
        }

        /// <summary>
        /// Propriété TotalBornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? TotalBornByParity
        {
            get { return base.GetValue<global::System.Decimal?>(TotalBornByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(TotalBornByParityProperty, value); }
        }

        /// <summary>
        /// Propriété KeptByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? KeptByParity
        {
            get { return base.GetValue<global::System.Decimal?>(KeptByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(KeptByParityProperty, value); }
        }

        /// <summary>
        /// Propriété StillbornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? StillbornByParity
        {
            get { return base.GetValue<global::System.Decimal?>(StillbornByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(StillbornByParityProperty, value); }
        }

        /// <summary>
        /// Propriété LivebornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LivebornByParity
        {
            get { return base.GetValue<global::System.Decimal?>(LivebornByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(LivebornByParityProperty, value); }
        }

        /// <summary>
        /// Propriété WeaningWeanedByByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeaningWeanedByByParity
        {
            get { return base.GetValue<global::System.Decimal?>(WeaningWeanedByByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(WeaningWeanedByByParityProperty, value); }
        }

        /// <summary>
        /// Propriété TotalWeanedByByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? TotalWeanedByByParity
        {
            get { return base.GetValue<global::System.Decimal?>(TotalWeanedByByParityProperty); }
            set { base.SetValue<global::System.Decimal?>(TotalWeanedByByParityProperty, value); }
        }

        /// <summary>
        /// Propriété ReformedFemalesOnWeaningNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? ReformedFemalesOnWeaningNumber
        {
            get { return base.GetValue<global::System.Int32?>(ReformedFemalesOnWeaningNumberProperty); }
            set { base.SetValue<global::System.Int32?>(ReformedFemalesOnWeaningNumberProperty, value); }
        }

        #endregion

        #region Propriété de présentation


        /// <summary>
        /// Indique s'il s'agit de la vue la plus récente
        /// </summary>
        public Boolean IsLastView { get; set; }

        /// <summary>
        /// Valeur de l'image de la saillie la plus récente
        /// </summary>
        public ImageBrush FertilizingCoveringRateImage
        {
            get
            {
                ImageBrush image = new ImageBrush();

                if (IsLastView)
                    image.ImageSource = Application.Current.MainWindow.FindResource("IconeSaillieNaturelle") as DrawingImage;

                return image;
            }
        }

        /// <summary>
        /// Valeur pour la taille du marqueur de la saillie la plus récente
        /// </summary>
        public Int32 FertilizingCoveringRateMarkerSize
        {
            get
            {
                if (IsLastView)
                    return 13;

                return 0;
            }
        }

        /// <summary>
        /// Valeur pour la position y du marqueur de la saillie la plus récente
        /// </summary>
        public Decimal? FertilizingCoveringRateYValue
        {
            get
            {
                Int32 ecartY = 10;
                if (FertilizingCoveringRate != null)
                    return FertilizingCoveringRate + ecartY;

                return null;
            }
        }

        /// <summary>
        /// Valeur de l'image de la mise bas la plus récente
        /// </summary>
        public ImageBrush FarrowingRateImage
        {
            get
            {
                ImageBrush image = new ImageBrush();

                if (IsLastView)
                    image.ImageSource = Application.Current.MainWindow.FindResource("IconeMiseBasPorc") as DrawingImage;

                return image;
            }
        }

        /// <summary>
        /// Valeur pour la taille du marqueur de la mise bas la plus récente
        /// </summary>
        public Int32 FarrowingRateMarkerSize
        {
            get
            {
                if (IsLastView)
                    return 13;

                return 0;
            }
        }

        /// <summary>
        /// Valeur pour la position y du marqueur de la mise bas la plus récente
        /// </summary>
        public Decimal? FarrowingRateYValue
        {
            get
            {
                Int32 ecartY = 10;
                if (FarrowingRate != null)
                    return FarrowingRate - ecartY;

                return null;
            }
        }
        /// <summary>
        /// Cumul des sevrés
        /// </summary>
        public Int32? WeanedCumulative { get; set; }

        /// <summary>
        /// Cumul de l'objectif
        /// </summary>
        public Int32? TargetCumulative { get; set; }

        /// <summary>
        /// Cumul de l'écart
        /// </summary>
        public Int32? GapCumulative { get; set; }

        #endregion
    }
}
