using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    public partial class PeriodResultCriterionView : EntityViewBase<PeriodResultCriterion>
    {
        #region NumberLiveBorns

        /// <summary> Gets or sets the 'NumberLiveBorns' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberLiveBorns
        {
            get { return this.GetValue(NumberLiveBornsProperty); }
            set { this.SetValue(NumberLiveBornsProperty, value); }
        }

        #endregion NumberLiveBorns

        #region SexLiveBornsRecordingRate

        /// <summary> Gets or sets the 'SexLiveBornsRecordingRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? SexLiveBornsRecordingRate
        {
            get { return this.GetValue(SexLiveBornsRecordingRateProperty); }
            set { this.SetValue(SexLiveBornsRecordingRateProperty, value); }
        }

        #endregion SexLiveBornsRecordingRate

        #region NumberMaleLiveBorns

        /// <summary> Gets or sets the 'NumberMaleLiveBorns' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberMaleLiveBorns
        {
            get { return this.GetValue(NumberMaleLiveBornsProperty); }
            set { this.SetValue(NumberMaleLiveBornsProperty, value); }
        }

        #endregion NumberMaleLiveBorns

        #region NumberFemaleLiveBorns

        /// <summary> Gets or sets the 'NumberFemaleLiveBorns' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberFemaleLiveBorns
        {
            get { return this.GetValue(NumberFemaleLiveBornsProperty); }
            set { this.SetValue(NumberFemaleLiveBornsProperty, value); }
        }

        #endregion NumberFemaleLiveBorns
        #region NumberStillBorns

        /// <summary> Gets or sets the 'NumberStillBorns' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberStillBorns
        {
            get { return this.GetValue(NumberStillBornsProperty); }
            set { this.SetValue(NumberStillBornsProperty, value); }
        }

        #endregion NumberStillBorns

        #region NumberTotalBorns

        /// <summary> Gets or sets the 'NumberTotalBorns' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberTotalBorns
        {
            get { return this.GetValue(NumberTotalBornsProperty); }
            set { this.SetValue(NumberTotalBornsProperty, value); }
        }

        #endregion NumberTotalBorns

        #region StillBornOnTotalBornRate

        /// <summary> Gets or sets the 'StillBornOnTotalBornRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? StillBornOnTotalBornRate
        {
            get { return this.GetValue(StillBornOnTotalBornRateProperty); }
            set { this.SetValue(StillBornOnTotalBornRateProperty, value); }
        }

        #endregion StillBornOnTotalBornRate

        #region MummifiedRecordingRate

        /// <summary> Gets or sets the 'MummifiedRecordingRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? MummifiedRecordingRate
        {
            get { return this.GetValue(MummifiedRecordingRateProperty); }
            set { this.SetValue(MummifiedRecordingRateProperty, value); }
        }

        #endregion MummifiedRecordingRate

        #region StatusMummifiedRecording

        /// <summary> Gets or sets the 'StatusMummifiedRecording' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Boolean? StatusMummifiedRecording
        {
            get { return this.GetValue(StatusMummifiedRecordingProperty); }
            set { this.SetValue(StatusMummifiedRecordingProperty, value); }
        }

        #endregion StatusMummifiedRecording

        #region NumberMummies

        /// <summary> Gets or sets the 'NumberMummies' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberMummies
        {
            get { return this.GetValue(NumberMummiesProperty); }
            set { this.SetValue(NumberMummiesProperty, value); }
        }

        #endregion NumberMummies

        #region NumberLiveBornPerFarrowing

        /// <summary> Gets or sets the 'NumberLiveBornPerFarrowing' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberLiveBornPerFarrowing
        {
            get { return this.GetValue(NumberLiveBornPerFarrowingProperty); }
            set { this.SetValue(NumberLiveBornPerFarrowingProperty, value); }
        }

        #endregion NumberLiveBornPerFarrowing

        #region NumberStillBornPerFarrowing

        /// <summary> Gets or sets the 'NumberStillBornPerFarrowing' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberStillBornPerFarrowing
        {
            get { return this.GetValue(NumberStillBornPerFarrowingProperty); }
            set { this.SetValue(NumberStillBornPerFarrowingProperty, value); }
        }

        #endregion NumberStillBornPerFarrowing

        #region NumberTotalBornPerFarrowing

        /// <summary> Gets or sets the 'NumberTotalBornPerFarrowing' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberTotalBornPerFarrowing
        {
            get { return this.GetValue(NumberTotalBornPerFarrowingProperty); }
            set { this.SetValue(NumberTotalBornPerFarrowingProperty, value); }
        }

        #endregion NumberTotalBornPerFarrowing

        #region NumberMummifiedPerFarrowing

        /// <summary> Gets or sets the 'NumberMummifiedPerFarrowing' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberMummifiedPerFarrowing
        {
            get { return this.GetValue(NumberMummifiedPerFarrowingProperty); }
            set { this.SetValue(NumberMummifiedPerFarrowingProperty, value); }
        }

        #endregion NumberMummifiedPerFarrowing

        #region NumberTotalBornAndMummifiedPerFarrowing

        /// <summary> Gets or sets the 'NumberTotalBornAndMummifiedPerFarrowing' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberTotalBornAndMummifiedPerFarrowing
        {
            get { return this.GetValue(NumberTotalBornAndMummifiedPerFarrowingProperty); }
            set { this.SetValue(NumberTotalBornAndMummifiedPerFarrowingProperty, value); }
        }

        #endregion NumberTotalBornAndMummifiedPerFarrowing
        #region LiveBornWeightRecordingRate

        /// <summary> Gets or sets the 'LiveBornWeightRecordingRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LiveBornWeightRecordingRate
        {
            get { return this.GetValue(LiveBornWeightRecordingRateProperty); }
            set { this.SetValue(LiveBornWeightRecordingRateProperty, value); }
        }

        #endregion LiveBornWeightRecordingRate
        #region LiveBornAverageWeight

        /// <summary> Gets or sets the 'LiveBornAverageWeight' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LiveBornAverageWeight
        {
            get { return this.GetValue(LiveBornAverageWeightProperty); }
            set { this.SetValue(LiveBornAverageWeightProperty, value); }
        }

        #endregion LiveBornAverageWeight
        #region NumberWeanings

        /// <summary> Gets or sets the 'NumberWeanings' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberWeanings
        {
            get { return this.GetValue(NumberWeaningsProperty); }
            set { this.SetValue(NumberWeaningsProperty, value); }
        }

        #endregion NumberWeanings

        #region NumberFirstParityWeanings

        /// <summary> Gets or sets the 'NumberFirstParityWeanings' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberFirstParityWeanings
        {
            get { return this.GetValue(NumberFirstParityWeaningsProperty); }
            set { this.SetValue(NumberFirstParityWeaningsProperty, value); }
        }

        #endregion NumberFirstParityWeanings

        #region FirstParityWeaningsRate

        /// <summary> Gets or sets the 'FirstParityWeaningsRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? FirstParityWeaningsRate
        {
            get { return this.GetValue(FirstParityWeaningsRateProperty); }
            set { this.SetValue(FirstParityWeaningsRateProperty, value); }
        }

        #endregion FirstParityWeaningsRate

        #region RankNWeaningsRate

        /// <summary> Gets or sets the 'RankNWeaningsRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? RankNWeaningsRate
        {
            get { return this.GetValue(RankNWeaningsRateProperty); }
            set { this.SetValue(RankNWeaningsRateProperty, value); }
        }

        #endregion RankNWeaningsRate

        #region NumberAdoptiveWeanings

        /// <summary> Gets or sets the 'NumberAdoptiveWeanings' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberAdoptiveWeanings
        {
            get { return this.GetValue(NumberAdoptiveWeaningsProperty); }
            set { this.SetValue(NumberAdoptiveWeaningsProperty, value); }
        }

        #endregion NumberAdoptiveWeanings
        #region NumberArtificialWeanings

        /// <summary> Gets or sets the 'NumberArtificialWeanings' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberArtificialWeanings
        {
            get { return this.GetValue(NumberArtificialWeaningsProperty); }
            set { this.SetValue(NumberArtificialWeaningsProperty, value); }
        }

        #endregion NumberArtificialWeanings

        #region WeaningAverageParity

        /// <summary> Gets or sets the 'WeaningAverageParity' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeaningAverageParity
        {
            get { return this.GetValue(WeaningAverageParityProperty); }
            set { this.SetValue(WeaningAverageParityProperty, value); }
        }

        #endregion WeaningAverageParity
        #region NumberTotalWeanedBy

        /// <summary> Gets or sets the 'NumberTotalWeanedBy' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberTotalWeanedBy
        {
            get { return this.GetValue(NumberTotalWeanedByProperty); }
            set { this.SetValue(NumberTotalWeanedByProperty, value); }
        }

        #endregion NumberTotalWeanedBy

        #region NumberWeaningWeanedBy

        /// <summary> Gets or sets the 'NumberWeaningWeanedBy' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberWeaningWeanedBy
        {
            get { return this.GetValue(NumberWeaningWeanedByProperty); }
            set { this.SetValue(NumberWeaningWeanedByProperty, value); }
        }

        #endregion NumberWeaningWeanedBy

        #region WeaningWeanedByRate

        /// <summary> Gets or sets the 'WeaningWeanedByRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? WeaningWeanedByRate
        {
            get { return this.GetValue(WeaningWeanedByRateProperty); }
            set { this.SetValue(WeaningWeanedByRateProperty, value); }
        }

        #endregion WeaningWeanedByRate

        #region NumberAdoptiveWeaningWeanedBy

        /// <summary> Gets or sets the 'NumberAdoptiveWeaningWeanedBy' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberAdoptiveWeaningWeanedBy
        {
            get { return this.GetValue(NumberAdoptiveWeaningWeanedByProperty); }
            set { this.SetValue(NumberAdoptiveWeaningWeanedByProperty, value); }
        }

        #endregion NumberAdoptiveWeaningWeanedBy
        #region AdoptiveWeaningWeanedByRate

        /// <summary> Gets or sets the 'AdoptiveWeaningWeanedByRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? AdoptiveWeaningWeanedByRate
        {
            get { return this.GetValue(AdoptiveWeaningWeanedByRateProperty); }
            set { this.SetValue(AdoptiveWeaningWeanedByRateProperty, value); }
        }

        #endregion AdoptiveWeaningWeanedByRate

        #region NumberArtificialWeaningWeanedBy

        /// <summary> Gets or sets the 'NumberArtificialWeaningWeanedBy' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberArtificialWeaningWeanedBy
        {
            get { return this.GetValue(NumberArtificialWeaningWeanedByProperty); }
            set { this.SetValue(NumberArtificialWeaningWeanedByProperty, value); }
        }

        #endregion NumberArtificialWeaningWeanedBy

        #region ArtificialWeaningWeanedByRate

        /// <summary> Gets or sets the 'ArtificialWeaningWeanedByRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? ArtificialWeaningWeanedByRate
        {
            get { return this.GetValue(ArtificialWeaningWeanedByRateProperty); }
            set { this.SetValue(ArtificialWeaningWeanedByRateProperty, value); }
        }

        #endregion ArtificialWeaningWeanedByRate

        #region NumberTotalAdopted

        /// <summary> Gets or sets the 'NumberTotalAdopted' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberTotalAdopted
        {
            get { return this.GetValue(NumberTotalAdoptedProperty); }
            set { this.SetValue(NumberTotalAdoptedProperty, value); }
        }

        #endregion NumberTotalAdopted

        #region NumberTotalRemoved

        /// <summary> Gets or sets the 'NumberTotalRemoved' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? NumberTotalRemoved
        {
            get { return this.GetValue(NumberTotalRemovedProperty); }
            set { this.SetValue(NumberTotalRemovedProperty, value); }
        }

        #endregion NumberTotalRemoved

        #region AdoptedRemovedBalance

        /// <summary> Gets or sets the 'AdoptedRemovedBalance' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Int32? AdoptedRemovedBalance
        {
            get { return this.GetValue(AdoptedRemovedBalanceProperty); }
            set { this.SetValue(AdoptedRemovedBalanceProperty, value); }
        }

        #endregion AdoptedRemovedBalance
        #region AdoptedRemovedBalanceOnWeanedByRate

        /// <summary> Gets or sets the 'AdoptedRemovedBalanceOnWeanedByRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? AdoptedRemovedBalanceOnWeanedByRate
        {
            get { return this.GetValue(AdoptedRemovedBalanceOnWeanedByRateProperty); }
            set { this.SetValue(AdoptedRemovedBalanceOnWeanedByRateProperty, value); }
        }

        #endregion AdoptedRemovedBalanceOnWeanedByRate
        #region NumberTotalWeanedByPerWeaning

        /// <summary> Gets or sets the 'NumberTotalWeanedByPerWeaning' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberTotalWeanedByPerWeaning
        {
            get { return this.GetValue(NumberTotalWeanedByPerWeaningProperty); }
            set { this.SetValue(NumberTotalWeanedByPerWeaningProperty, value); }
        }

        #endregion NumberTotalWeanedByPerWeaning

        #region NumberWeaningWeanedByPerWeaning

        /// <summary> Gets or sets the 'NumberWeaningWeanedByPerWeaning' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberWeaningWeanedByPerWeaning
        {
            get { return this.GetValue(NumberWeaningWeanedByPerWeaningProperty); }
            set { this.SetValue(NumberWeaningWeanedByPerWeaningProperty, value); }
        }

        #endregion NumberWeaningWeanedByPerWeaning

        #region NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning

        /// <summary> Gets or sets the 'NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning
        {
            get { return this.GetValue(NumberAdoptiveWeaningWeanedByPerAdoptiveWeaningProperty); }
            set { this.SetValue(NumberAdoptiveWeaningWeanedByPerAdoptiveWeaningProperty, value); }
        }

        #endregion NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning
        #region TotalWeanedByAverageWeight

        /// <summary> Gets or sets the 'TotalWeanedByAverageWeight' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? TotalWeanedByAverageWeight
        {
            get { return this.GetValue(TotalWeanedByAverageWeightProperty); }
            set { this.SetValue(TotalWeanedByAverageWeightProperty, value); }
        }

        #endregion TotalWeanedByAverageWeight
        #region TotalWeanedByAverageAge

        /// <summary> Gets or sets the 'TotalWeanedByAverageAge' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? TotalWeanedByAverageAge
        {
            get { return this.GetValue(TotalWeanedByAverageAgeProperty); }
            set { this.SetValue(TotalWeanedByAverageAgeProperty, value); }
        }

        #endregion TotalWeanedByAverageAge

        #region AverageLactationDuration

        /// <summary> Gets or sets the 'AverageLactationDuration' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? AverageLactationDuration
        {
            get { return this.GetValue(AverageLactationDurationProperty); }
            set { this.SetValue(AverageLactationDurationProperty, value); }
        }

        #endregion AverageLactationDuration

        #region LossPercentageOnLiveBorn

        /// <summary> Gets or sets the 'LossPercentageOnLiveBorn' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LossPercentageOnLiveBorn
        {
            get { return this.GetValue(LossPercentageOnLiveBornProperty); }
            set { this.SetValue(LossPercentageOnLiveBornProperty, value); }
        }

        #endregion LossPercentageOnLiveBorn

        #region LossPercentageOnTotalBorn

        /// <summary> Gets or sets the 'LossPercentageOnTotalBorn' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LossPercentageOnTotalBorn
        {
            get { return this.GetValue(LossPercentageOnTotalBornProperty); }
            set { this.SetValue(LossPercentageOnTotalBornProperty, value); }
        }

        #endregion LossPercentageOnTotalBorn
        #region LossPercentageArtificialWeaning

        /// <summary> Gets or sets the 'LossPercentageArtificialWeaning' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? LossPercentageArtificialWeaning
        {
            get { return this.GetValue(LossPercentageArtificialWeaningProperty); }
            set { this.SetValue(LossPercentageArtificialWeaningProperty, value); }
        }

        #endregion LossPercentageArtificialWeaning

        #region CoveringRecordingRate

        /// <summary> Gets or sets the 'CoveringRecordingRate' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Decimal? CoveringRecordingRate
        {
            get { return this.GetValue(CoveringRecordingRateProperty); }
            set { this.SetValue(CoveringRecordingRateProperty, value); }
        }

        #endregion CoveringRecordingRate

        #region StatusCoveringRecording

        /// <summary> Gets or sets the 'StatusCoveringRecording' value. </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Boolean? StatusCoveringRecording
        {
            get { return this.GetValue(StatusCoveringRecordingProperty); }
            set { this.SetValue(StatusCoveringRecordingProperty, value); }
        }
        #endregion StatusCoveringRecording
    }
}
