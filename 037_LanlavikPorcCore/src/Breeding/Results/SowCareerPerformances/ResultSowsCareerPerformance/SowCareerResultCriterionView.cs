using System;
using System.CodeDom.Compiler;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance
{
    /// <summary>
    /// Description de <see cref="SowCareerResultCriterionView "/>.
    /// </summary>
    public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
    {
        #region Préférences

        /// <summary>
        /// Obtenir la préférence alerte en lecture
        /// </summary>
        public PreferenceTargetAlert PreferenceTargetAlert
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceTargetAlert(ProductionUnitId); }
        }


        #endregion


        #region Couleurs + de la mis bas

        /// <summary>
        /// Obtenir la couleur de l'intervalle moyen entre le sevrage et la première saillie (en jours
        /// </summary>
        public Brush AverageIntervalWeaningFirstCoveringForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(AverageIntervalWeaningFirstCovering,
                                           PreferenceTargetAlert.CareerWeaning1stCoveringIntervalAlert,
                                           Result.CareerAverageIntervalWeaningFirstCovering, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur de l'intervalle moyen entre le sevrage et la saillie fécondante (en jours)
        /// </summary>
        public Brush AverageIntervalWeaningFertilizingCoveringForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(AverageIntervalWeaningFertilizingCovering,
                                           PreferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert,
                                           Result.CareerAverageIntervalWeaningFertilizingCovering, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur de l'intervalle moyen entre deux mises bas (en jours)
        /// </summary>
        public Brush AverageIntervalBetweenFarrowingsForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(AverageIntervalBetweenFarrowings,
                                           PreferenceTargetAlert.CareerBetweenTwoFarrowingsIntervalAlert,
                                           Result.CareerAverageIntervalBetweenFarrowings, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de nés totaux par portées
        /// </summary>
        public Brush TotalBornByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(TotalBornByParity,
                                           PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert,
                                           Result.CareerTotalBornByParity, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de nés vivants par portée
        /// </summary>
        public Brush LivebornByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(LivebornByParity,
                                           PreferenceTargetAlert.CareerLivebornNumberByLitterAlert,
                                           Result.CareerLivebornByParity, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de nés morts par portée
        /// </summary>
        public Brush StillBornByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(StillBornByParity,
                                           PreferenceTargetAlert.CareerStillbornNumberByLitterAlert,
                                           Result.CareerStillBornByParity, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de sevrés par portées
        /// </summary>
        public Brush WeanedByByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(WeanedByByParity,
                                           PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert,
                                           Result.CareerWeanedByByParity, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du pourcentage de nés morts sur nés totaux.
        /// </summary>
        public Brush PercentageOfStillBornOnTotalBornForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(PercentageOfStillBornOnTotalBorn,
                                           PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornAlert(
                                               PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerLivebornNumberByLitterAlert),
                                           Result.CareerPercentageOfStillBornOnTotalBorn, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du pourcentage de perte sur nés vivants
        /// </summary>
        public Brush LossRateOnLiveBornForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(LossRateOnLiveBorn,
                                           PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornAlert(
                                               PreferenceTargetAlert.CareerLivebornNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert),
                                           Result.CareerLossRateOnLiveBorn, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du pourcentage de perte sur nés totaux
        /// </summary>
        public Brush LossRateOnTotalBornForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(LossRateOnTotalBorn,
                                           PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornAlert(
                                               PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert),
                                           Result.CareerLossRateOnTotalBorn, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du poids moyen des porcelets sevrés
        /// </summary>
        public Brush WeanedByWeightAverageValueForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(WeanedByWeightAverageValue,
                                           PreferenceTargetAlert.CareerAverageWeightWeanedPigletAlert,
                                           Result.CareerWeanedByWeightAverageValue, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de sevrés par an
        /// </summary>
        public Brush WeanedByByYearForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(WeanedByByYear,
                                           PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearAlert(
                                               PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerBetweenTwoFarrowingsIntervalAlert),
                                           Result.CareerWeanedByByYear, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur de l'intervalle entre le dernier sevrage de la truie et la sortie définitive de la truie
        /// </summary>
        public Brush CareerIntervalLastWeaningOutputForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(IntervalLastWeaningOutput,
                                           PreferenceTargetAlert.FarmLastWeaningOutputIntervalAlert,
                                           Result.CareerIntervalLastWeaningOutput, false)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du taux de fertilité.
        /// </summary>
        public Brush FertilityRateForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(FertilityRate,
                                           PreferenceTargetAlert.CareerFertilityRateAlert,
                                           Result.CareerFertilityRate, true)
                           : null;
            }
        }

        #endregion

        #region footer

        /// <summary>
        /// Obtenir la couleur du taux de fertilité du footer
        /// </summary>
        public Brush FooterFertilityRateForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(FertilityRate,
                                           PreferenceTargetAlert.CareerFertilityRateAlert,
                                           Result.CareerFertilityRate, true, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur de l'intervalle moyen entre le sevrage et la première saillie (AVERAGE) en jours pour le footer
        /// </summary>
        public Brush FooterAverageIntervalWeaningFirstCoveringForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(AverageIntervalWeaningFirstCovering,
                                           PreferenceTargetAlert.CareerWeaning1stCoveringIntervalAlert,
                                           Result.CareerAverageIntervalWeaningFirstCovering, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur de l'intervalle moyen entre le sevrage et la saillie fertilisante (AVERAGE) en jours pour le footer
        /// </summary>
        public Brush FooterAverageIntervalWeaningFertilizingCoveringForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(AverageIntervalWeaningFertilizingCovering,
                                           PreferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert,
                                           Result.CareerAverageIntervalWeaningFertilizingCovering, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur de l'intervalle moyen entre deux mises bas (AVERAGE) en jours pour le footer
        /// </summary>
        public Brush FooterAverageIntervalBetweenFarrowingsForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(AverageIntervalBetweenFarrowings,
                                           PreferenceTargetAlert.CareerBetweenTwoFarrowingsIntervalAlert,
                                           Result.CareerAverageIntervalBetweenFarrowings, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de nés totaux par portées pour le footer
        /// </summary>
        public Brush FooterTotalBornByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(TotalBornByParity,
                                           PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert,
                                           Result.CareerTotalBornByParity, true, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de nés vivants par portée pour le footer
        /// </summary>
        public Brush FooterLivebornByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(LivebornByParity,
                                           PreferenceTargetAlert.CareerLivebornNumberByLitterAlert,
                                           Result.CareerLivebornByParity, true, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de nés morts par portée pour le footer
        /// </summary>
        public Brush FooterStillBornByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(StillBornByParity,
                                           PreferenceTargetAlert.CareerStillbornNumberByLitterAlert,
                                           Result.CareerStillBornByParity, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du nombre de sevrés par portées pour le footer
        /// </summary>
        public Brush FooterWeanedByByParityForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(WeanedByByParity,
                                           PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert,
                                           Result.CareerWeanedByByParity, true, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du pourcentage de nés morts sur nés totaux pour le footer
        /// </summary>
        public Brush FooterPercentageOfStillBornOnTotalBornForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(PercentageOfStillBornOnTotalBorn,
                                           PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornAlert(
                                               PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerLivebornNumberByLitterAlert),
                                           Result.CareerPercentageOfStillBornOnTotalBorn, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du pourcentage de perte sur nés vivants pour le footer
        /// </summary>
        public Brush FooterLossRateOnLiveBornForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(LossRateOnLiveBorn,
                                           PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornAlert(
                                               PreferenceTargetAlert.CareerLivebornNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert),
                                           Result.CareerLossRateOnLiveBorn, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du pourcentage de perte sur nés totaux pour le footer
        /// </summary>
        public Brush FooterLossRateOnTotalBornForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(LossRateOnTotalBorn,
                                           PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornAlert(
                                               PreferenceTargetAlert.CareerTotalBornNumberByLitterAlert,
                                               PreferenceTargetAlert.CareerWeanedPigletsNumberByLitterAlert),
                                           Result.CareerLossRateOnTotalBorn, false, true)
                           : null;
            }
        }

        /// <summary>
        /// Obtenir la couleur du poids moyen des porcelets sevrés pour le footer
        /// </summary>
        public Brush FooterWeanedByWeightAverageValueForeground
        {
            get
            {
                return PreferenceTargetAlert != null
                           ? GetBrushAlert(WeanedByWeightAverageValue,
                                           PreferenceTargetAlert.CareerAverageWeightWeanedPigletAlert,
                                           Result.CareerWeanedByWeightAverageValue, true, true)
                           : null;
            }
        }

        #endregion

        private Brush GetBrushAlert(decimal? value, decimal? alertValue, Result result, bool alertIfLower, bool averageValue = false)
        {
            var criterion = ((IObjectProvider)Module).InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(result);

            if (criterion == null)
            {
                return null;
            }

            string format = averageValue ? criterion.AverageFormat : criterion.Format;

            return ResultCriterionHelper.GetBrushAlert(value, alertValue, alertIfLower, format);
        }

        #region properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get { return GetValue<Guid>(BreederIdProperty); }
            set { SetValue<Guid>(BreederIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CoveringNumber
        {
            get { return GetValue<decimal?>(CoveringNumberProperty); }
            set { SetValue<decimal?>(CoveringNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CoveringNumberByParity
        {
            get { return GetValue<decimal?>(CoveringNumberByParityProperty); }
            set { SetValue<decimal?>(CoveringNumberByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FertilityRate
        {
            get { return GetValue<decimal?>(FertilityRateProperty); }
            set { SetValue<decimal?>(FertilityRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageIntervalWeaningFirstCovering
        {
            get { return GetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty); }
            set { SetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalWeaningFirstCovering
        {
            get { return GetValue<decimal?>(IntervalWeaningFirstCoveringProperty); }
            set { SetValue<decimal?>(IntervalWeaningFirstCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageIntervalWeaningFertilizingCovering
        {
            get { return GetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty); }
            set { SetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalWeaningFertilizingCovering
        {
            get { return GetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty); }
            set { SetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalEntryFirstCoveringFirstParity
        {
            get { return GetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty); }
            set { SetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalEntryFertilizingCoveringFirstParity
        {
            get { return GetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty); }
            set { SetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FirstCoveringFirstParityAge
        {
            get { return GetValue<decimal?>(FirstCoveringFirstParityAgeProperty); }
            set { SetValue<decimal?>(FirstCoveringFirstParityAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LateAbortionParityNumber
        {
            get { return GetValue<decimal?>(LateAbortionParityNumberProperty); }
            set { SetValue<decimal?>(LateAbortionParityNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingParityNumber
        {
            get { return GetValue<decimal?>(FarrowingParityNumberProperty); }
            set { SetValue<decimal?>(FarrowingParityNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingRate
        {
            get { return GetValue<decimal?>(FarrowingRateProperty); }
            set { SetValue<decimal?>(FarrowingRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingFirstParityAge
        {
            get { return GetValue<decimal?>(FarrowingFirstParityAgeProperty); }
            set { SetValue<decimal?>(FarrowingFirstParityAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingParityAge
        {
            get { return GetValue<decimal?>(FarrowingParityAgeProperty); }
            set { SetValue<decimal?>(FarrowingParityAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AveragePregnancyDuration
        {
            get { return GetValue<decimal?>(AveragePregnancyDurationProperty); }
            set { SetValue<decimal?>(AveragePregnancyDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PregnancyDuration
        {
            get { return GetValue<decimal?>(PregnancyDurationProperty); }
            set { SetValue<decimal?>(PregnancyDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageLactationDuration
        {
            get { return GetValue<decimal?>(AverageLactationDurationProperty); }
            set { SetValue<decimal?>(AverageLactationDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LactationDuration
        {
            get { return GetValue<decimal?>(LactationDurationProperty); }
            set { SetValue<decimal?>(LactationDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AverageIntervalBetweenFarrowings
        {
            get { return GetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty); }
            set { SetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalBetweenFarrowings
        {
            get { return GetValue<decimal?>(IntervalBetweenFarrowingsProperty); }
            set { SetValue<decimal?>(IntervalBetweenFarrowingsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LivebornNumber
        {
            get { return GetValue<decimal?>(LivebornNumberProperty); }
            set { SetValue<decimal?>(LivebornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LivebornByParity
        {
            get { return GetValue<decimal?>(LivebornByParityProperty); }
            set { SetValue<decimal?>(LivebornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PercentageOfLiveBornWithWeight
        {
            get { return GetValue<decimal?>(PercentageOfLiveBornWithWeightProperty); }
            set { SetValue<decimal?>(PercentageOfLiveBornWithWeightProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LiveBornWeightAverageValue
        {
            get { return GetValue<decimal?>(LiveBornWeightAverageValueProperty); }
            set { SetValue<decimal?>(LiveBornWeightAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? RecordingRateLiveBornSex
        {
            get { return GetValue<decimal?>(RecordingRateLiveBornSexProperty); }
            set { SetValue<decimal?>(RecordingRateLiveBornSexProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaleLiveBornNumber
        {
            get { return GetValue<decimal?>(MaleLiveBornNumberProperty); }
            set { SetValue<decimal?>(MaleLiveBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaleLiveBornByParity
        {
            get { return GetValue<decimal?>(MaleLiveBornByParityProperty); }
            set { SetValue<decimal?>(MaleLiveBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FemaleLiveBornNumber
        {
            get { return GetValue<decimal?>(FemaleLiveBornNumberProperty); }
            set { SetValue<decimal?>(FemaleLiveBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FemaleLiveBornByParity
        {
            get { return GetValue<decimal?>(FemaleLiveBornByParityProperty); }
            set { SetValue<decimal?>(FemaleLiveBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? RecordingRateKept
        {
            get { return GetValue<decimal?>(RecordingRateKeptProperty); }
            set { SetValue<decimal?>(RecordingRateKeptProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? KeptNumber
        {
            get { return GetValue<decimal?>(KeptNumberProperty); }
            set { SetValue<decimal?>(KeptNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? KeptByParity
        {
            get { return GetValue<decimal?>(KeptByParityProperty); }
            set { SetValue<decimal?>(KeptByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? StillBornNumber
        {
            get { return GetValue<decimal?>(StillBornNumberProperty); }
            set { SetValue<decimal?>(StillBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? StillBornByParity
        {
            get { return GetValue<decimal?>(StillBornByParityProperty); }
            set { SetValue<decimal?>(StillBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? RecordingRateMummified
        {
            get { return GetValue<decimal?>(RecordingRateMummifiedProperty); }
            set { SetValue<decimal?>(RecordingRateMummifiedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MummifiedNumber
        {
            get { return GetValue<decimal?>(MummifiedNumberProperty); }
            set { SetValue<decimal?>(MummifiedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MummifiedByParity
        {
            get { return GetValue<decimal?>(MummifiedByParityProperty); }
            set { SetValue<decimal?>(MummifiedByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalBornNumber
        {
            get { return GetValue<decimal?>(TotalBornNumberProperty); }
            set { SetValue<decimal?>(TotalBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalBornByParity
        {
            get { return GetValue<decimal?>(TotalBornByParityProperty); }
            set { SetValue<decimal?>(TotalBornByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PercentageOfStillBornOnTotalBorn
        {
            get { return GetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty); }
            set { SetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastWeanedLitterParity
        {
            get { return GetValue<int?>(LastWeanedLitterParityProperty); }
            set { SetValue<int?>(LastWeanedLitterParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningParityNumber
        {
            get { return GetValue<decimal?>(WeaningParityNumberProperty); }
            set { SetValue<decimal?>(WeaningParityNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningAdoptedRemovedBalance
        {
            get { return GetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty); }
            set { SetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptiveWeaningAdoptedRemovedBalance
        {
            get { return GetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty); }
            set { SetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptedRemovedTotalBalance
        {
            get { return GetValue<decimal?>(AdoptedRemovedTotalBalanceProperty); }
            set { SetValue<decimal?>(AdoptedRemovedTotalBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningDeadNumber
        {
            get { return GetValue<decimal?>(WeaningDeadNumberProperty); }
            set { SetValue<decimal?>(WeaningDeadNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptiveWeaningDeadNumber
        {
            get { return GetValue<decimal?>(AdoptiveWeaningDeadNumberProperty); }
            set { SetValue<decimal?>(AdoptiveWeaningDeadNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? DeadTotalNumber
        {
            get { return GetValue<decimal?>(DeadTotalNumberProperty); }
            set { SetValue<decimal?>(DeadTotalNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? DeadByParity
        {
            get { return GetValue<decimal?>(DeadByParityProperty); }
            set { SetValue<decimal?>(DeadByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeaningWeanedByNumber
        {
            get { return GetValue<decimal?>(WeaningWeanedByNumberProperty); }
            set { SetValue<decimal?>(WeaningWeanedByNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AdoptiveWeaningWeanedByNumber
        {
            get { return GetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty); }
            set { SetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByTotalNumber
        {
            get { return GetValue<decimal?>(WeanedByTotalNumberProperty); }
            set { SetValue<decimal?>(WeanedByTotalNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByByParity
        {
            get { return GetValue<decimal?>(WeanedByByParityProperty); }
            set { SetValue<decimal?>(WeanedByByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByAgeAverageValue
        {
            get { return GetValue<decimal?>(WeanedByAgeAverageValueProperty); }
            set { SetValue<decimal?>(WeanedByAgeAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByWeightAverageValue
        {
            get { return GetValue<decimal?>(WeanedByWeightAverageValueProperty); }
            set { SetValue<decimal?>(WeanedByWeightAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? EarlyLossRateOnLiveBorn
        {
            get { return GetValue<decimal?>(EarlyLossRateOnLiveBornProperty); }
            set { SetValue<decimal?>(EarlyLossRateOnLiveBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LossRateOnLiveBorn
        {
            get { return GetValue<decimal?>(LossRateOnLiveBornProperty); }
            set { SetValue<decimal?>(LossRateOnLiveBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LossRateOnTotalBorn
        {
            get { return GetValue<decimal?>(LossRateOnTotalBornProperty); }
            set { SetValue<decimal?>(LossRateOnTotalBornProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? ParitysByYear
        {
            get { return GetValue<decimal?>(ParitysByYearProperty); }
            set { SetValue<decimal?>(ParitysByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LiveBornByYear
        {
            get { return GetValue<decimal?>(LiveBornByYearProperty); }
            set { SetValue<decimal?>(LiveBornByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? TotalBornByYear
        {
            get { return GetValue<decimal?>(TotalBornByYearProperty); }
            set { SetValue<decimal?>(TotalBornByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? WeanedByByYear
        {
            get { return GetValue<decimal?>(WeanedByByYearProperty); }
            set { SetValue<decimal?>(WeanedByByYearProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? OutputAge
        {
            get { return GetValue<decimal?>(OutputAgeProperty); }
            set { SetValue<decimal?>(OutputAgeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? OutputParity
        {
            get { return GetValue<decimal?>(OutputParityProperty); }
            set { SetValue<decimal?>(OutputParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? IntervalLastWeaningOutput
        {
            get { return GetValue<decimal?>(IntervalLastWeaningOutputProperty); }
            set { SetValue<decimal?>(IntervalLastWeaningOutputProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeFirstCoveringDays
        {
            get { return GetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty); }
            set { SetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeFertilizingCoveringDays
        {
            get { return GetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty); }
            set { SetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodAbortionPregnancyDays
        {
            get { return GetValue<decimal?>(PeriodAbortionPregnancyDaysProperty); }
            set { SetValue<decimal?>(PeriodAbortionPregnancyDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodPregnancyDays
        {
            get { return GetValue<decimal?>(PeriodPregnancyDaysProperty); }
            set { SetValue<decimal?>(PeriodPregnancyDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodLactationDays
        {
            get { return GetValue<decimal?>(PeriodLactationDaysProperty); }
            set { SetValue<decimal?>(PeriodLactationDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodWaitingCoveringDays
        {
            get { return GetValue<decimal?>(PeriodWaitingCoveringDaysProperty); }
            set { SetValue<decimal?>(PeriodWaitingCoveringDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodBeforeOutPutDays
        {
            get { return GetValue<decimal?>(PeriodBeforeOutPutDaysProperty); }
            set { SetValue<decimal?>(PeriodBeforeOutPutDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodProductionDays
        {
            get { return GetValue<decimal?>(PeriodProductionDaysProperty); }
            set { SetValue<decimal?>(PeriodProductionDaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? ProductiveDaysNumber
        {
            get { return GetValue<decimal?>(ProductiveDaysNumberProperty); }
            set { SetValue<decimal?>(ProductiveDaysNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? UnproductiveDaysNumber
        {
            get { return GetValue<decimal?>(UnproductiveDaysNumberProperty); }
            set { SetValue<decimal?>(UnproductiveDaysNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? UnproductiveDaysByParity
        {
            get { return GetValue<decimal?>(UnproductiveDaysByParityProperty); }
            set { SetValue<decimal?>(UnproductiveDaysByParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BreederAge
        {
            get { return GetValue<decimal?>(BreederAgeProperty); }
            set { SetValue<decimal?>(BreederAgeProperty, value); }
        }

        #endregion

        #region static property

        /// <summary>
        /// Description statique de l'élément métier <see cref="SowCareerResultCriterionView" />
        /// </summary>
        /// <remarks>
        /// Attention : spécifique Silverlight, ne pas renommer ce membre
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>
            SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.ProductionUnitId" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>
            ProductionUnitIdProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("ProductionUnitId");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.BreederId" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>
            BreederIdProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("BreederId");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AdditionalNo" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>
            AdditionalNoProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.Parity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>
            ParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("Parity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.CoveringNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            CoveringNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "CoveringNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.CoveringNumberByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            CoveringNumberByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "CoveringNumberByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FertilityRate" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FertilityRateProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FertilityRate");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AverageIntervalWeaningFirstCovering" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AverageIntervalWeaningFirstCoveringProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AverageIntervalWeaningFirstCovering");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.IntervalWeaningFirstCovering" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            IntervalWeaningFirstCoveringProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "IntervalWeaningFirstCovering");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AverageIntervalWeaningFertilizingCovering" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AverageIntervalWeaningFertilizingCoveringProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AverageIntervalWeaningFertilizingCovering");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.IntervalWeaningFertilizingCovering" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            IntervalWeaningFertilizingCoveringProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "IntervalWeaningFertilizingCovering");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.IntervalEntryFirstCoveringFirstParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            IntervalEntryFirstCoveringFirstParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "IntervalEntryFirstCoveringFirstParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.IntervalEntryFertilizingCoveringFirstParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            IntervalEntryFertilizingCoveringFirstParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "IntervalEntryFertilizingCoveringFirstParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FirstCoveringFirstParityAge" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FirstCoveringFirstParityAgeProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "FirstCoveringFirstParityAge");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LateAbortionParityNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LateAbortionParityNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "LateAbortionParityNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FarrowingParityNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FarrowingParityNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "FarrowingParityNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FarrowingRate" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FarrowingRateProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingRate");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FarrowingFirstParityAge" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FarrowingFirstParityAgeProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "FarrowingFirstParityAge");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FarrowingParityAge" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FarrowingParityAgeProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "FarrowingParityAge");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AveragePregnancyDuration" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AveragePregnancyDurationProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AveragePregnancyDuration");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PregnancyDuration" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PregnancyDurationProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PregnancyDuration");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AverageLactationDuration" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AverageLactationDurationProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AverageLactationDuration");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LactationDuration" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LactationDurationProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "LactationDuration");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AverageIntervalBetweenFarrowings" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AverageIntervalBetweenFarrowingsProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AverageIntervalBetweenFarrowings");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.IntervalBetweenFarrowings" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            IntervalBetweenFarrowingsProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "IntervalBetweenFarrowings");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LivebornNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LivebornNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LivebornByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LivebornByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PercentageOfLiveBornWithWeight" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PercentageOfLiveBornWithWeightProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PercentageOfLiveBornWithWeight");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LiveBornWeightAverageValue" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LiveBornWeightAverageValueProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "LiveBornWeightAverageValue");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.RecordingRateLiveBornSex" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            RecordingRateLiveBornSexProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "RecordingRateLiveBornSex");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.MaleLiveBornNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            MaleLiveBornNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "MaleLiveBornNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.MaleLiveBornByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            MaleLiveBornByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "MaleLiveBornByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FemaleLiveBornNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FemaleLiveBornNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "FemaleLiveBornNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.FemaleLiveBornByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            FemaleLiveBornByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "FemaleLiveBornByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.RecordingRateKept" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            RecordingRateKeptProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "RecordingRateKept");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.KeptNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            KeptNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.KeptByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            KeptByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.StillBornNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            StillBornNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "StillBornNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.StillBornByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            StillBornByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "StillBornByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.RecordingRateMummified" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            RecordingRateMummifiedProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "RecordingRateMummified");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.MummifiedNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            MummifiedNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "MummifiedNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.MummifiedByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            MummifiedByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "MummifiedByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.TotalBornNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            TotalBornNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.TotalBornByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            TotalBornByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PercentageOfStillBornOnTotalBorn" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PercentageOfStillBornOnTotalBornProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PercentageOfStillBornOnTotalBorn");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LastWeanedLitterParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>
            LastWeanedLitterParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>(
                    "LastWeanedLitterParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeaningParityNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeaningParityNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "WeaningParityNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeaningAdoptedRemovedBalance" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeaningAdoptedRemovedBalanceProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "WeaningAdoptedRemovedBalance");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AdoptiveWeaningAdoptedRemovedBalance" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AdoptiveWeaningAdoptedRemovedBalanceProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AdoptiveWeaningAdoptedRemovedBalance");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AdoptedRemovedTotalBalance" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AdoptedRemovedTotalBalanceProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AdoptedRemovedTotalBalance");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeaningDeadNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeaningDeadNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "WeaningDeadNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AdoptiveWeaningDeadNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AdoptiveWeaningDeadNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AdoptiveWeaningDeadNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.DeadTotalNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            DeadTotalNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadTotalNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.DeadByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            DeadByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeaningWeanedByNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeaningWeanedByNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "WeaningWeanedByNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.AdoptiveWeaningWeanedByNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            AdoptiveWeaningWeanedByNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "AdoptiveWeaningWeanedByNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeanedByTotalNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeanedByTotalNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByTotalNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeanedByByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeanedByByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeanedByAgeAverageValue" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeanedByAgeAverageValueProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "WeanedByAgeAverageValue");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeanedByWeightAverageValue" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeanedByWeightAverageValueProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "WeanedByWeightAverageValue");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.EarlyLossRateOnLiveBorn" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            EarlyLossRateOnLiveBornProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "EarlyLossRateOnLiveBorn");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LossRateOnLiveBorn" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LossRateOnLiveBornProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "LossRateOnLiveBorn");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LossRateOnTotalBorn" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LossRateOnTotalBornProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "LossRateOnTotalBorn");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.ParitysByYear" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            ParitysByYearProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ParitysByYear");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.LiveBornByYear" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            LiveBornByYearProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornByYear");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.TotalBornByYear" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            TotalBornByYearProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByYear");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.WeanedByByYear" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            WeanedByByYearProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByYear");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.OutputAge" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            OutputAgeProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputAge");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.OutputParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            OutputParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.IntervalLastWeaningOutput" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            IntervalLastWeaningOutputProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "IntervalLastWeaningOutput");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodBeforeFirstCoveringDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodBeforeFirstCoveringDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PeriodBeforeFirstCoveringDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodBeforeFertilizingCoveringDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodBeforeFertilizingCoveringDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PeriodBeforeFertilizingCoveringDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodAbortionPregnancyDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodAbortionPregnancyDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PeriodAbortionPregnancyDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodPregnancyDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodPregnancyDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodPregnancyDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodLactationDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodLactationDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodLactationDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodWaitingCoveringDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodWaitingCoveringDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PeriodWaitingCoveringDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodBeforeOutPutDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodBeforeOutPutDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PeriodBeforeOutPutDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.PeriodProductionDays" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            PeriodProductionDaysProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "PeriodProductionDays");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.ProductiveDaysNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            ProductiveDaysNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "ProductiveDaysNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.UnproductiveDaysNumber" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            UnproductiveDaysNumberProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "UnproductiveDaysNumber");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.UnproductiveDaysByParity" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            UnproductiveDaysByParityProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>(
                    "UnproductiveDaysByParity");

        /// <summary>
        /// Description de la propriété <see cref="SowCareerResultCriterion.BreederAge" />.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>
            BreederAgeProperty =
                new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("BreederAge");

        #endregion
    }
}
