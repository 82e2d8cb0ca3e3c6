using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Windows.Media;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
	{
		public PreferenceTargetAlert PreferenceTargetAlert
		{
			get { return BreedingPreferenceContext.DefaultContext.GetPreferenceTargetAlert(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
		}
		
		public string WeanedByTotalNumberDisplay
		{
            get
            {
                string retour = String.Empty;
                if (this.AdoptiveWeaningWeanedByNumber != null && this.AdoptiveWeaningWeanedByNumber > 0)
                {
                    if (this.WeaningWeanedByNumber != null && this.WeaningWeanedByNumber > 0)
                    {
                        retour = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.WeanedByTotalNumberDisplay", this.WeaningWeanedByNumber, this.AdoptiveWeaningWeanedByNumber);
                    }
                    else
                    {
                        ResultCriterion resultTypeAdoption = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(Result.CareerAdoptiveWeaningWeanedByNumber);

                        string format = String.Empty;

                        if (resultTypeAdoption != null)
                        {
                            format = resultTypeAdoption.Format;
                        }

                        retour = this.AdoptiveWeaningWeanedByNumber.Value.ToString(format, CultureInfo.CurrentCulture);
                    }
                }
                else if (this.WeaningWeanedByNumber != null)
                {
                    ResultCriterion resultTypeWeaning = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(Result.CareerWeaningWeanedByNumber);

                    string format = String.Empty;

                    if (resultTypeWeaning != null)
                    {
                        format = resultTypeWeaning.Format;
                    }

                    retour = this.WeaningWeanedByNumber.Value.ToString(format, CultureInfo.CurrentCulture);
                }

                return retour;
            }
		}
		
		[DependOn("FertilityRate")]
        public Brush FertilityRateForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.FertilityRate, this.PreferenceTargetAlert.CareerFertilityRateAlert, true); }
        }
		
		[DependOn("IntervalWeaningFirstCovering")]
        public Brush IntervalWeaningFirstCoveringForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.IntervalWeaningFirstCovering, this.PreferenceTargetAlert.CareerWeaning1stCoveringIntervalAlert, false); }
        }
        
        [DependOn("IntervalWeaningFertilizingCovering")]
        public Brush IntervalWeaningFertilizingCoveringForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.IntervalWeaningFertilizingCovering, this.PreferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert, false); }
        }
        
		[DependOn("AverageIntervalWeaningFirstCovering")]
        public Brush AverageIntervalWeaningFirstCoveringForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.AverageIntervalWeaningFirstCovering, this.PreferenceTargetAlert.CareerWeaning1stCoveringIntervalAlert, false); }
        }
        
        [DependOn("AverageIntervalWeaningFertilizingCovering")]
        public Brush AverageIntervalWeaningFertilizingCoveringForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.AverageIntervalWeaningFertilizingCovering, this.PreferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert, false); }
        }
        
		[DependOn("TotalBornByParity")]
        public Brush TotalBornByParityForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.TotalBornByParity, this.PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert, true); }
        }
		
		[DependOn("StillBornByParity")]
        public Brush StillBornByParityForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.StillBornByParity, this.PreferenceTargetAlert.CareerStillbornNumberByLitterAlert, false); }
        }
		
		[DependOn("LivebornByParity")]
        public Brush LivebornByParityForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.LivebornByParity, this.PreferenceTargetAlert.CareerLivebornNumberByLitterAlert, true); }
        }
		
		[DependOn("WeanedByByParity")]
        public Brush WeanedByByParityForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.WeanedByByParity, this.PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert, true); }
        }
        
		[DependOn("WeanedByByYear")]
        public Brush WeanedByByYearForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.WeanedByByYear, PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearAlert(this.PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert, this.PreferenceTargetAlert.CareerBetweenTwoFarrowingsIntervalAlert), true); }
        }
		
		[DependOn("PercentageOfStillBornOnTotalBorn")]
        public Brush PercentageOfStillBornOnTotalBornForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.PercentageOfStillBornOnTotalBorn, PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornAlert(this.PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert, this.PreferenceTargetAlert.CareerLivebornNumberByLitterAlert), false); }
        }
        
        [DependOn("LossRateOnLiveBorn")]
        public Brush LossRateOnLiveBornForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.LossRateOnLiveBorn, PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornAlert(this.PreferenceTargetAlert.CareerLivebornNumberByLitterAlert, this.PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert), false); }
        }
        
        [DependOn("LossRateOnTotalBorn")]
        public Brush LossRateOnTotalBornForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.LossRateOnTotalBorn, PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornAlert(this.PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert, this.PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert), false); }
        }
		
		[DependOn("TotalBornNumber")]
        public Brush TotalBornNumberForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.TotalBornNumber, this.PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert, true); }
        }
		
		[DependOn("LivebornNumber")]
        public Brush LivebornNumberForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.LivebornNumber, this.PreferenceTargetAlert.CareerLivebornNumberByLitterAlert, true); }
        }
        
		[DependOn("StillBornNumber")]
        public Brush StillbornNumberForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.StillBornNumber, this.PreferenceTargetAlert.CareerStillbornNumberByLitterAlert, false); }
        }
		
		[DependOn("WeaningWeanedByNumber")]
        public Brush WeanedByNumberForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.WeaningWeanedByNumber, this.PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert, true); }
        }
		
		[DependOn("AverageIntervalBetweenFarrowings")]
        public Brush AverageIntervalBetweenFarrowingsForeground
        {
            get { return ResultCriterionHelper.GetBrushAlert(this.AverageIntervalBetweenFarrowings, this.PreferenceTargetAlert.CareerBetweenTwoFarrowingsIntervalAlert, false); }
        }

        #region Generated code manage by EntityViewCodeDomGenerator

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return this.GetValue<Guid>(ProductionUnitIdProperty); }
            set { this.SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get { return this.GetValue<Guid>(BreederIdProperty); }
            set { this.SetValue<Guid>(BreederIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return this.GetValue<string>(AdditionalNoProperty); }
            set { this.SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return this.GetValue<int?>(ParityProperty); }
            set { this.SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CoveringNumber
        {
            get { return this.GetValue<decimal?>(CoveringNumberProperty); }
            set { this.SetValue<decimal?>(CoveringNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CoveringNumberByParity
        {
            get { return this.GetValue<decimal?>(CoveringNumberByParityProperty); }
            set { this.SetValue<decimal?>(CoveringNumberByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FertilityRate
        {
            get { return this.GetValue<decimal?>(FertilityRateProperty); }
            set { this.SetValue<decimal?>(FertilityRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageIntervalWeaningFirstCovering
        {
            get { return this.GetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty); }
            set { this.SetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalWeaningFirstCovering
        {
            get { return this.GetValue<decimal?>(IntervalWeaningFirstCoveringProperty); }
            set { this.SetValue<decimal?>(IntervalWeaningFirstCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageIntervalWeaningFertilizingCovering
        {
            get { return this.GetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty); }
            set { this.SetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalWeaningFertilizingCovering
        {
            get { return this.GetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty); }
            set { this.SetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalEntryFirstCoveringFirstParity
        {
            get { return this.GetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty); }
            set { this.SetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalEntryFertilizingCoveringFirstParity
        {
            get { return this.GetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty); }
            set { this.SetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FirstCoveringFirstParityAge
        {
            get { return this.GetValue<decimal?>(FirstCoveringFirstParityAgeProperty); }
            set { this.SetValue<decimal?>(FirstCoveringFirstParityAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LateAbortionParityNumber
        {
            get { return this.GetValue<decimal?>(LateAbortionParityNumberProperty); }
            set { this.SetValue<decimal?>(LateAbortionParityNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingParityNumber
        {
            get { return this.GetValue<decimal?>(FarrowingParityNumberProperty); }
            set { this.SetValue<decimal?>(FarrowingParityNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingRate
        {
            get { return this.GetValue<decimal?>(FarrowingRateProperty); }
            set { this.SetValue<decimal?>(FarrowingRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingFirstParityAge
        {
            get { return this.GetValue<decimal?>(FarrowingFirstParityAgeProperty); }
            set { this.SetValue<decimal?>(FarrowingFirstParityAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingParityAge
        {
            get { return this.GetValue<decimal?>(FarrowingParityAgeProperty); }
            set { this.SetValue<decimal?>(FarrowingParityAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AveragePregnancyDuration
        {
            get { return this.GetValue<decimal?>(AveragePregnancyDurationProperty); }
            set { this.SetValue<decimal?>(AveragePregnancyDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PregnancyDuration
        {
            get { return this.GetValue<decimal?>(PregnancyDurationProperty); }
            set { this.SetValue<decimal?>(PregnancyDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageLactationDuration
        {
            get { return this.GetValue<decimal?>(AverageLactationDurationProperty); }
            set { this.SetValue<decimal?>(AverageLactationDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LactationDuration
        {
            get { return this.GetValue<decimal?>(LactationDurationProperty); }
            set { this.SetValue<decimal?>(LactationDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageIntervalBetweenFarrowings
        {
            get { return this.GetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty); }
            set { this.SetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalBetweenFarrowings
        {
            get { return this.GetValue<decimal?>(IntervalBetweenFarrowingsProperty); }
            set { this.SetValue<decimal?>(IntervalBetweenFarrowingsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LivebornNumber
        {
            get { return this.GetValue<decimal?>(LivebornNumberProperty); }
            set { this.SetValue<decimal?>(LivebornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LivebornByParity
        {
            get { return this.GetValue<decimal?>(LivebornByParityProperty); }
            set { this.SetValue<decimal?>(LivebornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PercentageOfLiveBornWithWeight
        {
            get { return this.GetValue<decimal?>(PercentageOfLiveBornWithWeightProperty); }
            set { this.SetValue<decimal?>(PercentageOfLiveBornWithWeightProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LiveBornWeightAverageValue
        {
            get { return this.GetValue<decimal?>(LiveBornWeightAverageValueProperty); }
            set { this.SetValue<decimal?>(LiveBornWeightAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? RecordingRateLiveBornSex
        {
            get { return this.GetValue<decimal?>(RecordingRateLiveBornSexProperty); }
            set { this.SetValue<decimal?>(RecordingRateLiveBornSexProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaleLiveBornNumber
        {
            get { return this.GetValue<decimal?>(MaleLiveBornNumberProperty); }
            set { this.SetValue<decimal?>(MaleLiveBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaleLiveBornByParity
        {
            get { return this.GetValue<decimal?>(MaleLiveBornByParityProperty); }
            set { this.SetValue<decimal?>(MaleLiveBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FemaleLiveBornNumber
        {
            get { return this.GetValue<decimal?>(FemaleLiveBornNumberProperty); }
            set { this.SetValue<decimal?>(FemaleLiveBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FemaleLiveBornByParity
        {
            get { return this.GetValue<decimal?>(FemaleLiveBornByParityProperty); }
            set { this.SetValue<decimal?>(FemaleLiveBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? RecordingRateKept
        {
            get { return this.GetValue<decimal?>(RecordingRateKeptProperty); }
            set { this.SetValue<decimal?>(RecordingRateKeptProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? KeptNumber
        {
            get { return this.GetValue<decimal?>(KeptNumberProperty); }
            set { this.SetValue<decimal?>(KeptNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? KeptByParity
        {
            get { return this.GetValue<decimal?>(KeptByParityProperty); }
            set { this.SetValue<decimal?>(KeptByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? StillBornNumber
        {
            get { return this.GetValue<decimal?>(StillBornNumberProperty); }
            set { this.SetValue<decimal?>(StillBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? StillBornByParity
        {
            get { return this.GetValue<decimal?>(StillBornByParityProperty); }
            set { this.SetValue<decimal?>(StillBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? RecordingRateMummified
        {
            get { return this.GetValue<decimal?>(RecordingRateMummifiedProperty); }
            set { this.SetValue<decimal?>(RecordingRateMummifiedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MummifiedNumber
        {
            get { return this.GetValue<decimal?>(MummifiedNumberProperty); }
            set { this.SetValue<decimal?>(MummifiedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MummifiedByParity
        {
            get { return this.GetValue<decimal?>(MummifiedByParityProperty); }
            set { this.SetValue<decimal?>(MummifiedByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalBornNumber
        {
            get { return this.GetValue<decimal?>(TotalBornNumberProperty); }
            set { this.SetValue<decimal?>(TotalBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalBornByParity
        {
            get { return this.GetValue<decimal?>(TotalBornByParityProperty); }
            set { this.SetValue<decimal?>(TotalBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PercentageOfStillBornOnTotalBorn
        {
            get { return this.GetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty); }
            set { this.SetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastWeanedLitterParity
        {
            get { return this.GetValue<int?>(LastWeanedLitterParityProperty); }
            set { this.SetValue<int?>(LastWeanedLitterParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningParityNumber
        {
            get { return this.GetValue<decimal?>(WeaningParityNumberProperty); }
            set { this.SetValue<decimal?>(WeaningParityNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningAdoptedRemovedBalance
        {
            get { return this.GetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty); }
            set { this.SetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptiveWeaningAdoptedRemovedBalance
        {
            get { return this.GetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty); }
            set { this.SetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptedRemovedTotalBalance
        {
            get { return this.GetValue<decimal?>(AdoptedRemovedTotalBalanceProperty); }
            set { this.SetValue<decimal?>(AdoptedRemovedTotalBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningDeadNumber
        {
            get { return this.GetValue<decimal?>(WeaningDeadNumberProperty); }
            set { this.SetValue<decimal?>(WeaningDeadNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptiveWeaningDeadNumber
        {
            get { return this.GetValue<decimal?>(AdoptiveWeaningDeadNumberProperty); }
            set { this.SetValue<decimal?>(AdoptiveWeaningDeadNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? DeadTotalNumber
        {
            get { return this.GetValue<decimal?>(DeadTotalNumberProperty); }
            set { this.SetValue<decimal?>(DeadTotalNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? DeadByParity
        {
            get { return this.GetValue<decimal?>(DeadByParityProperty); }
            set { this.SetValue<decimal?>(DeadByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningWeanedByNumber
        {
            get { return this.GetValue<decimal?>(WeaningWeanedByNumberProperty); }
            set { this.SetValue<decimal?>(WeaningWeanedByNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptiveWeaningWeanedByNumber
        {
            get { return this.GetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty); }
            set { this.SetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByTotalNumber
        {
            get { return this.GetValue<decimal?>(WeanedByTotalNumberProperty); }
            set { this.SetValue<decimal?>(WeanedByTotalNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByByParity
        {
            get { return this.GetValue<decimal?>(WeanedByByParityProperty); }
            set { this.SetValue<decimal?>(WeanedByByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByAgeAverageValue
        {
            get { return this.GetValue<decimal?>(WeanedByAgeAverageValueProperty); }
            set { this.SetValue<decimal?>(WeanedByAgeAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByWeightAverageValue
        {
            get { return this.GetValue<decimal?>(WeanedByWeightAverageValueProperty); }
            set { this.SetValue<decimal?>(WeanedByWeightAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? EarlyLossRateOnLiveBorn
        {
            get { return this.GetValue<decimal?>(EarlyLossRateOnLiveBornProperty); }
            set { this.SetValue<decimal?>(EarlyLossRateOnLiveBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LossRateOnLiveBorn
        {
            get { return this.GetValue<decimal?>(LossRateOnLiveBornProperty); }
            set { this.SetValue<decimal?>(LossRateOnLiveBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LossRateOnTotalBorn
        {
            get { return this.GetValue<decimal?>(LossRateOnTotalBornProperty); }
            set { this.SetValue<decimal?>(LossRateOnTotalBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? ParitysByYear
        {
            get { return this.GetValue<decimal?>(ParitysByYearProperty); }
            set { this.SetValue<decimal?>(ParitysByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LiveBornByYear
        {
            get { return this.GetValue<decimal?>(LiveBornByYearProperty); }
            set { this.SetValue<decimal?>(LiveBornByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalBornByYear
        {
            get { return this.GetValue<decimal?>(TotalBornByYearProperty); }
            set { this.SetValue<decimal?>(TotalBornByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByByYear
        {
            get { return this.GetValue<decimal?>(WeanedByByYearProperty); }
            set { this.SetValue<decimal?>(WeanedByByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? OutputAge
        {
            get { return this.GetValue<decimal?>(OutputAgeProperty); }
            set { this.SetValue<decimal?>(OutputAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? OutputParity
        {
            get { return this.GetValue<decimal?>(OutputParityProperty); }
            set { this.SetValue<decimal?>(OutputParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalLastWeaningOutput
        {
            get { return this.GetValue<decimal?>(IntervalLastWeaningOutputProperty); }
            set { this.SetValue<decimal?>(IntervalLastWeaningOutputProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeFirstCoveringDays
        {
            get { return this.GetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty); }
            set { this.SetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeFertilizingCoveringDays
        {
            get { return this.GetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty); }
            set { this.SetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodAbortionPregnancyDays
        {
            get { return this.GetValue<decimal?>(PeriodAbortionPregnancyDaysProperty); }
            set { this.SetValue<decimal?>(PeriodAbortionPregnancyDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodPregnancyDays
        {
            get { return this.GetValue<decimal?>(PeriodPregnancyDaysProperty); }
            set { this.SetValue<decimal?>(PeriodPregnancyDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodLactationDays
        {
            get { return this.GetValue<decimal?>(PeriodLactationDaysProperty); }
            set { this.SetValue<decimal?>(PeriodLactationDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodWaitingCoveringDays
        {
            get { return this.GetValue<decimal?>(PeriodWaitingCoveringDaysProperty); }
            set { this.SetValue<decimal?>(PeriodWaitingCoveringDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeOutPutDays
        {
            get { return this.GetValue<decimal?>(PeriodBeforeOutPutDaysProperty); }
            set { this.SetValue<decimal?>(PeriodBeforeOutPutDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodProductionDays
        {
            get { return this.GetValue<decimal?>(PeriodProductionDaysProperty); }
            set { this.SetValue<decimal?>(PeriodProductionDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? ProductiveDaysNumber
        {
            get { return this.GetValue<decimal?>(ProductiveDaysNumberProperty); }
            set { this.SetValue<decimal?>(ProductiveDaysNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? UnproductiveDaysNumber
        {
            get { return this.GetValue<decimal?>(UnproductiveDaysNumberProperty); }
            set { this.SetValue<decimal?>(UnproductiveDaysNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? UnproductiveDaysByParity
        {
            get { return this.GetValue<decimal?>(UnproductiveDaysByParityProperty); }
            set { this.SetValue<decimal?>(UnproductiveDaysByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BreederAge
        {
            get { return this.GetValue<decimal?>(BreederAgeProperty); }
            set { this.SetValue<decimal?>(BreederAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("BreederId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> ParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("Parity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumberByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FertilityRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FertilityRate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFirstCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFirstCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFertilizingCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFertilizingCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFirstCoveringFirstParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFertilizingCoveringFirstParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FirstCoveringFirstParityAge");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LateAbortionParityNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingRate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingFirstParityAge");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityAge");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AveragePregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AveragePregnancyDuration");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PregnancyDuration");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageLactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageLactationDuration");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LactationDuration");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalBetweenFarrowings");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalBetweenFarrowings");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfLiveBornWithWeight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornWeightAverageValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateLiveBornSexProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateLiveBornSex");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateKeptProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateKept");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateMummifiedProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateMummified");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfStillBornOnTotalBorn");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("LastWeanedLitterParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningParityNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningAdoptedRemovedBalance");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningAdoptedRemovedBalance");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptedRemovedTotalBalance");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningDeadNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningDeadNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadTotalNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningWeanedByNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningWeanedByNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByTotalNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByAgeAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByAgeAverageValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByWeightAverageValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("EarlyLossRateOnLiveBorn");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnLiveBorn");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnTotalBorn");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ParitysByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ParitysByYear");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornByYear");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByYear");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByYear");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputAge");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalLastWeaningOutputProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalLastWeaningOutput");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFirstCoveringDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFertilizingCoveringDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodAbortionPregnancyDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodPregnancyDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodLactationDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodWaitingCoveringDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeOutPutDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodProductionDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ProductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ProductiveDaysNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysByParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> BreederAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("BreederAge");

        #endregion
	}
}
