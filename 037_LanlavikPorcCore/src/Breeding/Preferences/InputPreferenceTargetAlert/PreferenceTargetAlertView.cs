using System.Text;
using System.CodeDom.Compiler;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Resources;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Tools;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Batches;


namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceTargetAlert
{
    public class PreferenceTargetAlertView : EntityViewBase<PreferenceTargetAlert>
    {

        #region Property descriptors

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceTargetAlert, PreferenceTargetAlertView> PreferenceTargetAlertViewInstance = new EntityInstanceProperty<PreferenceTargetAlert, PreferenceTargetAlertView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> FarmFirstFarrowingAgeTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("FarmFirstFarrowingAgeTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> FarmAnnualTurnoverRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("FarmAnnualTurnoverRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> FarmFirstWeaningsRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("FarmFirstWeaningsRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> FarmEntryFirstCoveringIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("FarmEntryFirstCoveringIntervalTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> FarmFertilizingShiftedFirstCoveringRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("FarmFertilizingShiftedFirstCoveringRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> FarmAnnualOutputRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("FarmAnnualOutputRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> FarmParitiesNumberPerReformedSowTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("FarmParitiesNumberPerReformedSowTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> FarmLastWeaningOutputIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("FarmLastWeaningOutputIntervalTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> FarmLastWeaningOutputIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("FarmLastWeaningOutputIntervalAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchPeriodProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchPeriod");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchCoveringNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchCoveringNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchCoveredGiltsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchCoveredGiltsNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchInPigSowsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchInPigSowsNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchReturnsToHeatNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchReturnsToHeatNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchFarrowingNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchFarrowingNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchCoveredSowsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchCoveredSowsNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchFertilityRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchFertilityRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchReturnsToHeatRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchReturnsToHeatRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchFarrowingRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchFarrowingRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchLivebornNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchLivebornNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchTotalBornNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchTotalBornNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchStillbornRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchStillbornRateOnTotalBornTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchMortalityRateOnLivebornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchMortalityRateOnLivebornTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchMortalityRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchMortalityRateOnTotalBornTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?> BatchWeanedPigletsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, int?>("BatchWeanedPigletsNumberTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchWeanedNumberByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchWeanedNumberByYearTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchWeanedSowNumberByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchWeanedSowNumberByYearTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> BatchCoveringGroupNumberByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("BatchCoveringGroupNumberByYearTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeaning1stCoveringIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeaning1stCoveringIntervalTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeaning1stCoveringIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeaning1stCoveringIntervalAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeaningFertCoveringIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeaningFertCoveringIntervalTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeaningFertCoveringIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeaningFertCoveringIntervalAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerBetweenTwoFarrowingsIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerBetweenTwoFarrowingsIntervalTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerBetweenTwoFarrowingsIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerBetweenTwoFarrowingsIntervalAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerFertilityRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerFertilityRateTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerFertilityRateAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerFertilityRateAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerTotalBornNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerTotalBornNumberByLitterTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerTotalBornNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerTotalBornNumberByLitterAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerLivebornNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerLivebornNumberByLitterTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerLivebornNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerLivebornNumberByLitterAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeanedPigletsNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeanedPigletsNumberByLitterTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeanedPigletsNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeanedPigletsNumberByLitterAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerAverageWeightWeanedPigletTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerAverageWeightWeanedPigletTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerAverageWeightWeanedPigletAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerAverageWeightWeanedPigletAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerStillbornNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerStillbornNumberByLitterTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerStillbornNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerStillbornNumberByLitterAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerStillbornRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerStillbornRateOnTotalBornTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerStillbornRateOnTotalBornAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerStillbornRateOnTotalBornAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerMortalityRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerMortalityRateOnTotalBornTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerMortalityRateOnTotalBornAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerMortalityRateOnTotalBornAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerMortalityRateOnLivebornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerMortalityRateOnLivebornTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerMortalityRateOnLivebornAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerMortalityRateOnLivebornAlert");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeanedNumberBySowByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeanedNumberBySowByYearTarget");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> CareerWeanedNumberBySowByYearAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?>("CareerWeanedNumberBySowByYearAlert");

        #endregion

        #region Constructors

        /// <summary>
        /// Registers the property events
        /// </summary>
        static PreferenceTargetAlertView()
        {
            FarmFirstFarrowingAgeTargetProperty.Changing += FarmFirstFarrowingAgeTargetProperty_Changing;
            FarmParitiesNumberPerReformedSowTargetProperty.Changing += FarmParitiesNumberPerReformedSowTargetProperty_Changing;
            CareerStillbornNumberByLitterTargetProperty.Changed += CareerStillbornNumberByLitterTargetProperty_Changed;
            CareerStillbornNumberByLitterAlertProperty.Changed += CareerStillbornNumberByLitterAlertProperty_Changed;
            CareerTotalBornNumberByLitterTargetProperty.Changed += CareerTotalBornNumberByLitterTargetProperty_Changed;
            CareerTotalBornNumberByLitterAlertProperty.Changed += CareerTotalBornNumberByLitterAlertProperty_Changed;
            CareerLivebornNumberByLitterTargetProperty.Changed += CareerLivebornNumberByLitterTargetProperty_Changed;
            CareerLivebornNumberByLitterAlertProperty.Changed += CareerLivebornNumberByLitterAlertProperty_Changed;
            CareerWeanedPigletsNumberByLitterTargetProperty.Changed += CareerWeanedPigletsNumberByLitterTargetProperty_Changed;
            CareerWeanedPigletsNumberByLitterAlertProperty.Changed += CareerWeanedPigletsNumberByLitterAlertProperty_Changed;
            CareerBetweenTwoFarrowingsIntervalAlertProperty.Changed += CareerBetweenTwoFarrowingsIntervalAlertProperty_Changed;
            CareerBetweenTwoFarrowingsIntervalTargetProperty.Changed += CareerBetweenTwoFarrowingsIntervalTargetProperty_Changed;
            BatchFarrowingNumberTargetProperty.Changed += BatchFarrowingNumberTargetProperty_Changed;
            BatchCoveringNumberTargetProperty.Changed += BatchCoveringNumberTargetProperty_Changed;
            BatchWeanedPigletsNumberTargetProperty.Changed += BatchWeanedPigletsNumberTargetProperty_Changed;
            BatchTotalBornNumberTargetProperty.Changed += BatchTotalBornNumberTargetProperty_Changed;
            BatchLivebornNumberTargetProperty.Changed += BatchLivebornNumberTargetProperty_Changed;
            BatchReturnsToHeatNumberTargetProperty.Changed += BatchReturnsToHeatNumberTargetProperty_Changed;
            BatchInPigSowsNumberTargetProperty.Changed += BatchInPigSowsNumberTargetProperty_Changed;
            BatchCoveredGiltsNumberTargetProperty.Changed += BatchCoveredGiltsNumberTargetProperty_Changed;
            BatchPeriodProperty.Changed += BatchPeriodProperty_Changed;
            PreferenceTargetAlertViewInstance.Validating += PreferenceTargetAlertViewInstance_Validating;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PreferenceTargetAlertView"/> class.
        /// </summary>
        public PreferenceTargetAlertView()
        {
        }

        #endregion

        #region Context

        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        /// <value>The current navigation context.</value>
        public NavigationContext CurrentNavigationContext
        {
            get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Returns preference batches management
        /// </summary>
        /// <value>The preference batches management.</value>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }


        /// <summary>
        /// Returns right type for batch period
        /// </summary>
        /// <value>The batch period right.</value>
        public RightType BatchPeriodRightType
        {
            get
            {
                return this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Display ? RightType.None : RightType.ReadWrite;
            }
        }

        #endregion

        #region View Label

        /// <summary>
        /// Gets total born target label.
        /// </summary>
        /// <value>The total born target label.</value>
        [DependOn("CareerTotalBornNumberByLitterTarget")]
        public string LabelBatchTotalBornNumberByLitterTarget
        {
            get
            {
                if (CareerTotalBornNumberByLitterTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchTotalBornNumberByLitterTarget", CareerTotalBornNumberByLitterTarget.Value.ToString("##0.0", CultureInfo.CurrentCulture));
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets liveborn target label.
        /// </summary>
        /// <value>The liveborn target label.</value>
        [DependOn("CareerLivebornNumberByLitterTarget")]
        public string LabelBatchLivebornNumberByLitterTarget
        {
            get
            {
                if (CareerLivebornNumberByLitterTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchLivebornNumberByLitterTarget", CareerLivebornNumberByLitterTarget.Value.ToString("##0.0", CultureInfo.CurrentCulture));
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets batch stillborn rate on total born target label.
        /// </summary>
        /// <value>The batch stillborn rate on total born target label.</value>
        [DependOn("BatchStillbornRateOnTotalBornTarget")]
        public string LabelBatchStillbornRateOnTotalBornTarget
        {
            get
            {
                if (BatchStillbornRateOnTotalBornTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchStillbornRateOnTotalBornTarget", BatchStillbornRateOnTotalBornTarget.Value.ToString("##0.0", CultureInfo.CurrentCulture));
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets weaned piglets target label.
        /// </summary>
        /// <value>The weaned piglets target label.</value>
        [DependOn("CareerWeanedPigletsNumberByLitterTarget")]
        public string LabelBatchWeanedPigletsNumberByLitterTarget
        {
            get
            {
                if (CareerWeanedPigletsNumberByLitterTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchWeanedPigletsNumberByLitterTarget", CareerWeanedPigletsNumberByLitterTarget.Value.ToString("##0.0", CultureInfo.CurrentCulture));
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets batch mortality rate on liveborn target.
        /// </summary>
        /// <value>The batch mortality rate on liveborn target.</value>
        [DependOn("BatchMortalityRateOnLivebornTarget")]
        public string LabelBatchMortalityRateOnLivebornTarget
        {
            get
            {
                if (BatchMortalityRateOnLivebornTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchMortalityRateOnLivebornTarget", BatchMortalityRateOnLivebornTarget.Value.ToString("##0.0", CultureInfo.CurrentCulture));
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets batch mortality rate on total born target.
        /// </summary>
        /// <value>The batch mortality rate on total born target.</value>
        [DependOn("BatchMortalityRateOnTotalBornTarget")]
        public string LabelBatchMortalityRateOnTotalBornTarget
        {
            get
            {
                if (BatchMortalityRateOnTotalBornTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchMortalityRateOnTotalBornTarget", BatchMortalityRateOnTotalBornTarget.Value.ToString("##0.0", CultureInfo.CurrentCulture));
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets batch covering group number by year target label
        /// </summary>
        /// <value>The batch covering group number per year target label.</value>
        [DependOn("BatchPeriodRightType")]
        public string LabelBatchCoveringGroupNumberByYear
        {
            get
            {
                return this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Display
                    ? ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.BatchByYearTarget")
                    : ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.BatchCoveringGroupNumberByYearTarget");
            }
        }


        /// <summary>
        /// Gets tweaned number by sow by year computed.
        /// </summary>
        /// <value>The tweaned number by sow by year computed.</value>
        [DependOn("BatchWeanedNumberByYearTarget")]
        public string LabelBatchWeanedNumberByYearTarget
        {
            get
            {
                if (BatchWeanedNumberByYearTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchWeanedNumberByYearTarget", BatchWeanedNumberByYearTarget);
                return string.Empty;
            }
        }


        /// <summary>
        /// Gets the label batch weaned sow number by year target.
        /// </summary>
        /// <value>The label batch weaned sow number by year target.</value>
        [DependOn("BatchWeanedSowNumberByYearTarget")]
        public string LabelBatchWeanedSowNumberByYearTarget
        {
            get
            {
                if (BatchWeanedSowNumberByYearTarget > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceTargetAlertForm.LabelBatchWeanedSowNumberByYearTarget", BatchWeanedSowNumberByYearTarget);
                return string.Empty;
            }
        }


        #endregion

        #region Compute

        /// <summary>
        /// Compute Batch covering group number by year target
        /// </summary>
        /// <returns>Batch covering group per year target</returns>
        private decimal? ComputeBatchCoveringGroupNumberByYearTarget()
        {
            int? batchPeriodDaysNumber = null;
            if (this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Display)
            {
                if (CurrentNavigationContext.ProductionUnitId.HasValue)
                {
                    var batchSchedule = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);
                    if (batchSchedule.IsSuccess)
                    {
                        var schedule = batchSchedule.Value;
                        if (schedule.IrregularInterval == null)
                            batchPeriodDaysNumber = schedule.RegularInterval;
                        else
                            batchPeriodDaysNumber = (schedule.RegularInterval * (schedule.GroupNumber - 1) + schedule.IrregularInterval) / schedule.GroupNumber;
                    }
                }
                else
                    batchPeriodDaysNumber = BatchPeriod;
            }
            else
                batchPeriodDaysNumber = BatchPeriod;

            return PreferenceTargetAlertRule.ComputeBatchCoveringGroupNumberByYear(batchPeriodDaysNumber);
        }  

        #endregion

        #region Validation

        /// <summary>
        /// PreferenceTargetAlertViewInstance validation
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private static void PreferenceTargetAlertViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView> e)
        {
        e.EntityView.CheckBusinessResult(PreferenceTargetAlertRule.CheckFarmParitiesNumberPerReformedSowTarget(e.EntityView.Entity, e.EntityView.Entity.FarmParitiesNumberPerReformedSowTarget
            , BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber == null ? (decimal?)null : (decimal)BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber)); 
              
              e.EntityView.CheckBusinessResult(PreferenceTargetAlertRule.CheckFarmFirstFarrowingAgeTarget(e.EntityView.Entity, e.EntityView.FarmFirstFarrowingAgeTarget
            , BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMin == null ? (decimal?)null : (decimal)BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMin
            , BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMax == null ? (decimal?)null : (decimal)BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMax)); 
        }

        /// <summary>
        /// FarmFirstFarrowingAgeTargetProperty changing event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private static void FarmFirstFarrowingAgeTargetProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
        {
            e.EntityView.CheckBusinessResult(PreferenceTargetAlertRule.CheckFarmFirstFarrowingAgeTarget(e.EntityView.Entity, (decimal?)e.ProposedValue
                , BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMin == null ? (decimal?)null : (decimal)BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMin
                , BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMax == null ? (decimal?)null : (decimal)BreedingPreferenceContext.DefaultContext.PreferenceLimit.FirstFarrowingAgeMax));
        } 
  
            /// <summary>
            /// FarmParitiesNumberPerReformedSowTargetProperty changing event
            /// </summary>
            /// <param name="sender">Sender</param>
            /// <param name="e">Event argument</param>
            private static void FarmParitiesNumberPerReformedSowTargetProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                e.EntityView.CheckBusinessResult(PreferenceTargetAlertRule.CheckFarmParitiesNumberPerReformedSowTarget(e.EntityView.Entity, (decimal?)e.ProposedValue
                , BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber == null ? (decimal?)null : (decimal)BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber)); 
            }



            /// <summary>
            /// PreferenceTargetAlert Batch Period property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchPeriodProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Update covering group number by year target
                e.EntityView.BatchCoveringGroupNumberByYearTarget = e.EntityView.ComputeBatchCoveringGroupNumberByYearTarget();

                //Update weaned number by year target
                e.EntityView.BatchWeanedNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedNumberByYearTarget(e.EntityView.BatchWeanedPigletsNumberTarget, e.EntityView.BatchCoveringGroupNumberByYearTarget);

                //Update weaned sow number by year target
                e.EntityView.BatchWeanedSowNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedSowNumberByYearTarget(e.EntityView.BatchFarrowingNumberTarget, e.EntityView.BatchCoveringGroupNumberByYearTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch Covered Gilts Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchCoveredGiltsNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Batch Covered Sows Number computed
                e.EntityView.BatchCoveredSowsNumberTarget = PreferenceTargetAlertRule.ComputeBatchCoveredSowsNumberTarget(e.EntityView.BatchCoveringNumberTarget, e.CurrentValue);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch In Pig Sows Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchInPigSowsNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Batch Fertility Rate Target computed
                e.EntityView.BatchFertilityRateTarget = PreferenceTargetAlertRule.ComputeBatchFertilityRateTarget(e.CurrentValue, e.EntityView.BatchCoveringNumberTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch returns to Heat Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchReturnsToHeatNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Batch Returns To Heat Rate Target computed
                e.EntityView.BatchReturnsToHeatRateTarget = PreferenceTargetAlertRule.ComputeBatchReturnsToHeatRateTarget(e.CurrentValue, e.EntityView.BatchCoveringNumberTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch Covering Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchCoveringNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Batch Farrowing Rate Target computed
                e.EntityView.BatchFarrowingRateTarget = PreferenceTargetAlertRule.ComputeBatchFarrowingRateTarget(e.EntityView.BatchFarrowingNumberTarget, e.CurrentValue);

                //Batch return to heat rate target computed
                e.EntityView.BatchReturnsToHeatRateTarget = PreferenceTargetAlertRule.ComputeBatchReturnsToHeatRateTarget(e.EntityView.BatchReturnsToHeatNumberTarget, e.CurrentValue);

                //Batch Fertility Rate Target computed
                e.EntityView.BatchFertilityRateTarget = PreferenceTargetAlertRule.ComputeBatchFertilityRateTarget(e.EntityView.BatchInPigSowsNumberTarget, e.CurrentValue);

                //Batch Covered Sows Number computed
                e.EntityView.BatchCoveredSowsNumberTarget = PreferenceTargetAlertRule.ComputeBatchCoveredSowsNumberTarget(e.CurrentValue, e.EntityView.BatchCoveredGiltsNumberTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch Liveborn Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchLivebornNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Batch mortality on liveborn target computed
                e.EntityView.BatchMortalityRateOnLivebornTarget = PreferenceTargetAlertRule.ComputeBatchMortalityRateOnLivebornTarget(e.CurrentValue, e.EntityView.BatchWeanedPigletsNumberTarget);

                //Batch stillborn rate target computed
                e.EntityView.BatchStillbornRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeBatchStillbornRateOnTotalBornTarget(e.EntityView.BatchTotalBornNumberTarget, e.CurrentValue);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch Total Born Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchTotalBornNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Batch mortality on total born target computed
                e.EntityView.BatchMortalityRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeBatchMortalityRateOnTotalBornTarget(e.CurrentValue, e.EntityView.BatchWeanedPigletsNumberTarget);

                //Batch stillborn rate target computed
                e.EntityView.BatchStillbornRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeBatchStillbornRateOnTotalBornTarget(e.CurrentValue, e.EntityView.BatchLivebornNumberTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Batch Weaned Piglets Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchWeanedPigletsNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Update weaned number by year target
                e.EntityView.BatchWeanedNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedNumberByYearTarget(e.CurrentValue, e.EntityView.BatchCoveringGroupNumberByYearTarget);

                //Batch mortality on liveborn target computed
                e.EntityView.BatchMortalityRateOnLivebornTarget = PreferenceTargetAlertRule.ComputeBatchMortalityRateOnLivebornTarget(e.EntityView.BatchLivebornNumberTarget, e.CurrentValue);

                //Batch mortality on total born target computed
                e.EntityView.BatchMortalityRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeBatchMortalityRateOnTotalBornTarget(e.EntityView.BatchTotalBornNumberTarget, e.CurrentValue);
            }

            /// <summary>
            /// Farm Batch Farrowing Number property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void BatchFarrowingNumberTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, int?> e)
            {
                //Update weaned sow number by year target
                e.EntityView.BatchWeanedSowNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedSowNumberByYearTarget(e.CurrentValue, e.EntityView.BatchCoveringGroupNumberByYearTarget);

                //Batch Weaned Piglets Number computed
                e.EntityView.BatchWeanedPigletsNumberTarget = PreferenceTargetAlertRule.ComputeBatchWeanedPigletsNumberTarget(e.EntityView.CareerWeanedPigletsNumberByLitterTarget, e.CurrentValue);

                //Batch Liveborn Number computed
                e.EntityView.BatchLivebornNumberTarget = PreferenceTargetAlertRule.ComputeBatchLivebornNumberTarget(e.EntityView.CareerLivebornNumberByLitterTarget, e.CurrentValue);

                //Batch Total born Number computed
                e.EntityView.BatchTotalBornNumberTarget = PreferenceTargetAlertRule.ComputeBatchTotalBornNumberTarget(e.EntityView.CareerLivebornNumberByLitterTarget, e.EntityView.CareerStillbornNumberByLitterTarget, e.CurrentValue);

                e.EntityView.BatchFarrowingRateTarget = PreferenceTargetAlertRule.ComputeBatchFarrowingRateTarget(e.CurrentValue, e.EntityView.BatchCoveringNumberTarget);
            }


            /// <summary>
            /// PreferenceTargetAlert Career Between Two Farrowings Interval Target property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerBetweenTwoFarrowingsIntervalTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed piglets weaned number by sow by year target
                e.EntityView.CareerWeanedNumberBySowByYearTarget = PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearTarget(e.EntityView.CareerWeanedPigletsNumberByLitterTarget, e.CurrentValue);
            }

            /// <summary>
            /// PreferenceTargetAlert Career Between Two Farrowings Interval Alert property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerBetweenTwoFarrowingsIntervalAlertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed piglets weaned number by sow by year alert
                e.EntityView.CareerWeanedNumberBySowByYearAlert = PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearAlert(e.EntityView.CareerWeanedPigletsNumberByLitterAlert, e.CurrentValue);
            }

            /// <summary>
            /// PreferenceTargetAlert Career weaned piglet number per parity target property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerWeanedPigletsNumberByLitterTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed mortality rate on total born target
                e.EntityView.CareerMortalityRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornTarget(e.EntityView.CareerTotalBornNumberByLitterTarget, e.CurrentValue);

                //Computed mortality rate on liveborn target
                e.EntityView.CareerMortalityRateOnLivebornTarget = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornTarget(e.EntityView.CareerLivebornNumberByLitterTarget, e.CurrentValue);

                //Computed piglets weaned number by sow by year target
                e.EntityView.CareerWeanedNumberBySowByYearTarget = PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearTarget(e.CurrentValue, e.EntityView.CareerBetweenTwoFarrowingsIntervalTarget);

                //BatchWeanedPigletsNumberTarget computed
                e.EntityView.BatchWeanedPigletsNumberTarget = PreferenceTargetAlertRule.ComputeBatchWeanedPigletsNumberTarget(e.CurrentValue, e.EntityView.BatchFarrowingNumberTarget);
                //Update weaned number by year target
                e.EntityView.BatchWeanedNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedNumberByYearTarget(e.EntityView.BatchWeanedPigletsNumberTarget, e.EntityView.BatchCoveringGroupNumberByYearTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Career weaned piglet number per parity alert property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerWeanedPigletsNumberByLitterAlertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed mortality rate on total born alert
                e.EntityView.CareerMortalityRateOnTotalBornAlert = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornAlert(e.EntityView.CareerTotalBornNumberByLitterAlert, e.CurrentValue);

                //Computed mortality rate on liveborn alert
                e.EntityView.CareerMortalityRateOnLivebornAlert = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornAlert(e.EntityView.CareerLivebornNumberByLitterAlert, e.CurrentValue);

                //Computed piglets weaned number by sow by year alert
                e.EntityView.CareerWeanedNumberBySowByYearAlert = PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearAlert(e.CurrentValue, e.EntityView.CareerBetweenTwoFarrowingsIntervalAlert);
            }


            /// <summary>
            /// PreferenceTargetAlert Career Liveborn Number Per Parity Target property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerLivebornNumberByLitterTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed stillborn rate on total born target
                e.EntityView.CareerStillbornRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornTarget(e.EntityView.CareerTotalBornNumberByLitterTarget, e.CurrentValue);

                //Computed mortality rate on liveborn target
                e.EntityView.CareerMortalityRateOnLivebornTarget = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornTarget(e.CurrentValue, e.EntityView.CareerWeanedPigletsNumberByLitterTarget);

                //Computed total born number by litter target
                e.EntityView.CareerTotalBornNumberByLitterTarget = e.CurrentValue.HasValue && e.EntityView.CareerStillbornNumberByLitterTarget.HasValue
                    ? e.CurrentValue + e.EntityView.CareerStillbornNumberByLitterTarget.Value
                    : 0;

                //BatchLivebornNumberTarget computed
                e.EntityView.BatchLivebornNumberTarget = PreferenceTargetAlertRule.ComputeBatchLivebornNumberTarget(e.CurrentValue, e.EntityView.BatchFarrowingNumberTarget);

                //BatchTotalBornNumberTarget computed
                e.EntityView.BatchTotalBornNumberTarget = PreferenceTargetAlertRule.ComputeBatchTotalBornNumberTarget(e.CurrentValue, e.EntityView.CareerStillbornNumberByLitterTarget, e.EntityView.BatchFarrowingNumberTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Career Liveborn Number Per Parity Alert property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerLivebornNumberByLitterAlertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed stillborn rate on total born alert
                e.EntityView.CareerStillbornRateOnTotalBornAlert = PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornAlert(e.EntityView.CareerTotalBornNumberByLitterAlert, e.CurrentValue);

                //Computed mortality rate on liveborn alert
                e.EntityView.CareerMortalityRateOnLivebornAlert = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornAlert(e.CurrentValue, e.EntityView.CareerWeanedPigletsNumberByLitterAlert);

                //Computed total born number by litter alert
                e.EntityView.CareerTotalBornNumberByLitterAlert = e.CurrentValue.HasValue && e.EntityView.CareerStillbornNumberByLitterAlert.HasValue
                    ? e.CurrentValue + e.EntityView.CareerStillbornNumberByLitterAlert.Value
                    : 0;
            }


            /// <summary>
            /// PreferenceTargetAlert Career Stillborn Number By Litter Target property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerStillbornNumberByLitterTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed total born number by litter target
                if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
                    e.EntityView.CareerTotalBornNumberByLitterTarget = e.CurrentValue.HasValue && e.EntityView.CareerLivebornNumberByLitterTarget.HasValue
                        ? e.EntityView.CareerLivebornNumberByLitterTarget.Value + e.CurrentValue
                        : 0;

                //BatchTotalBornNumberTarget computed
                e.EntityView.BatchTotalBornNumberTarget = PreferenceTargetAlertRule.ComputeBatchTotalBornNumberTarget(e.EntityView.CareerLivebornNumberByLitterTarget, e.CurrentValue, e.EntityView.BatchFarrowingNumberTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Career Stillborn Number By Litter Alert property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerStillbornNumberByLitterAlertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed total born number by litter alert
                if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
                    e.EntityView.CareerTotalBornNumberByLitterAlert = e.CurrentValue.HasValue && e.EntityView.CareerLivebornNumberByLitterAlert.HasValue
                        ? e.EntityView.CareerLivebornNumberByLitterAlert.Value + e.CurrentValue
                        : 0;
            }

            /// <summary>
            /// PreferenceTargetAlert Career Total Born Number By Litter Target property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerTotalBornNumberByLitterTargetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed stillborn number by litter target
                if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
                    e.EntityView.CareerStillbornNumberByLitterTarget = e.CurrentValue.HasValue && e.EntityView.CareerLivebornNumberByLitterTarget.HasValue
                        ? e.CurrentValue - e.EntityView.CareerLivebornNumberByLitterTarget.Value
                        : 0;

                //Computed mortality rate on total born target
                e.EntityView.CareerMortalityRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornTarget(e.CurrentValue, e.EntityView.CareerWeanedPigletsNumberByLitterTarget);

                //Computed stillborn rate on total born target
                e.EntityView.CareerStillbornRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornTarget(e.CurrentValue, e.EntityView.CareerLivebornNumberByLitterTarget);
            }

            /// <summary>
            /// PreferenceTargetAlert Career Total Born Number By Litter Alert property changed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private static void CareerTotalBornNumberByLitterAlertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceTargetAlert, PreferenceTargetAlertView, decimal?> e)
            {
                //Computed stillborn number by litter alert
                if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
                    e.EntityView.CareerStillbornNumberByLitterAlert = e.CurrentValue.HasValue && e.EntityView.CareerLivebornNumberByLitterAlert.HasValue
                        ? e.CurrentValue - e.EntityView.CareerLivebornNumberByLitterAlert.Value
                        : 0;

                //Computed mortality rate on total born alert
                e.EntityView.CareerMortalityRateOnTotalBornAlert = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornAlert(e.CurrentValue, e.EntityView.CareerWeanedPigletsNumberByLitterAlert);

                //Computed stillborn rate on total born alert
                e.EntityView.CareerStillbornRateOnTotalBornAlert = PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornAlert(e.CurrentValue, e.EntityView.CareerLivebornNumberByLitterAlert);
            }
            #endregion

        #region Entity properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarmFirstFarrowingAgeTarget
        {
            get { return GetValue<int?>(FarmFirstFarrowingAgeTargetProperty); }
            set { SetValue<int?>(FarmFirstFarrowingAgeTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarmAnnualTurnoverRateTarget
        {
            get { return GetValue<decimal?>(FarmAnnualTurnoverRateTargetProperty); }
            set { SetValue<decimal?>(FarmAnnualTurnoverRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarmFirstWeaningsRateTarget
        {
            get { return GetValue<decimal?>(FarmFirstWeaningsRateTargetProperty); }
            set { SetValue<decimal?>(FarmFirstWeaningsRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarmEntryFirstCoveringIntervalTarget
        {
            get { return GetValue<int?>(FarmEntryFirstCoveringIntervalTargetProperty); }
            set { SetValue<int?>(FarmEntryFirstCoveringIntervalTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarmFertilizingShiftedFirstCoveringRateTarget
        {
            get { return GetValue<decimal?>(FarmFertilizingShiftedFirstCoveringRateTargetProperty); }
            set { SetValue<decimal?>(FarmFertilizingShiftedFirstCoveringRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarmAnnualOutputRateTarget
        {
            get { return GetValue<decimal?>(FarmAnnualOutputRateTargetProperty); }
            set { SetValue<decimal?>(FarmAnnualOutputRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarmParitiesNumberPerReformedSowTarget
        {
            get { return GetValue<decimal?>(FarmParitiesNumberPerReformedSowTargetProperty); }
            set { SetValue<decimal?>(FarmParitiesNumberPerReformedSowTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarmLastWeaningOutputIntervalTarget
        {
            get { return GetValue<int?>(FarmLastWeaningOutputIntervalTargetProperty); }
            set { SetValue<int?>(FarmLastWeaningOutputIntervalTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarmLastWeaningOutputIntervalAlert
        {
            get { return GetValue<int?>(FarmLastWeaningOutputIntervalAlertProperty); }
            set { SetValue<int?>(FarmLastWeaningOutputIntervalAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchPeriod
        {
            get { return GetValue<int?>(BatchPeriodProperty); }
            set { SetValue<int?>(BatchPeriodProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchCoveringNumberTarget
        {
            get { return GetValue<int?>(BatchCoveringNumberTargetProperty); }
            set { SetValue<int?>(BatchCoveringNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchCoveredGiltsNumberTarget
        {
            get { return GetValue<int?>(BatchCoveredGiltsNumberTargetProperty); }
            set { SetValue<int?>(BatchCoveredGiltsNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchInPigSowsNumberTarget
        {
            get { return GetValue<int?>(BatchInPigSowsNumberTargetProperty); }
            set { SetValue<int?>(BatchInPigSowsNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchReturnsToHeatNumberTarget
        {
            get { return GetValue<int?>(BatchReturnsToHeatNumberTargetProperty); }
            set { SetValue<int?>(BatchReturnsToHeatNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchFarrowingNumberTarget
        {
            get { return GetValue<int?>(BatchFarrowingNumberTargetProperty); }
            set { SetValue<int?>(BatchFarrowingNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchCoveredSowsNumberTarget
        {
            get { return GetValue<int?>(BatchCoveredSowsNumberTargetProperty); }
            set { SetValue<int?>(BatchCoveredSowsNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchFertilityRateTarget
        {
            get { return GetValue<decimal?>(BatchFertilityRateTargetProperty); }
            set { SetValue<decimal?>(BatchFertilityRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchReturnsToHeatRateTarget
        {
            get { return GetValue<decimal?>(BatchReturnsToHeatRateTargetProperty); }
            set { SetValue<decimal?>(BatchReturnsToHeatRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchFarrowingRateTarget
        {
            get { return GetValue<decimal?>(BatchFarrowingRateTargetProperty); }
            set { SetValue<decimal?>(BatchFarrowingRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchLivebornNumberTarget
        {
            get { return GetValue<int?>(BatchLivebornNumberTargetProperty); }
            set { SetValue<int?>(BatchLivebornNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchTotalBornNumberTarget
        {
            get { return GetValue<int?>(BatchTotalBornNumberTargetProperty); }
            set { SetValue<int?>(BatchTotalBornNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchStillbornRateOnTotalBornTarget
        {
            get { return GetValue<decimal?>(BatchStillbornRateOnTotalBornTargetProperty); }
            set { SetValue<decimal?>(BatchStillbornRateOnTotalBornTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchMortalityRateOnLivebornTarget
        {
            get { return GetValue<decimal?>(BatchMortalityRateOnLivebornTargetProperty); }
            set { SetValue<decimal?>(BatchMortalityRateOnLivebornTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchMortalityRateOnTotalBornTarget
        {
            get { return GetValue<decimal?>(BatchMortalityRateOnTotalBornTargetProperty); }
            set { SetValue<decimal?>(BatchMortalityRateOnTotalBornTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchWeanedPigletsNumberTarget
        {
            get { return GetValue<int?>(BatchWeanedPigletsNumberTargetProperty); }
            set { SetValue<int?>(BatchWeanedPigletsNumberTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchWeanedNumberByYearTarget
        {
            get { return GetValue<decimal?>(BatchWeanedNumberByYearTargetProperty); }
            set { SetValue<decimal?>(BatchWeanedNumberByYearTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchWeanedSowNumberByYearTarget
        {
            get { return GetValue<decimal?>(BatchWeanedSowNumberByYearTargetProperty); }
            set { SetValue<decimal?>(BatchWeanedSowNumberByYearTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? BatchCoveringGroupNumberByYearTarget
        {
            get { return GetValue<decimal?>(BatchCoveringGroupNumberByYearTargetProperty); }
            set { SetValue<decimal?>(BatchCoveringGroupNumberByYearTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeaning1stCoveringIntervalTarget
        {
            get { return GetValue<decimal?>(CareerWeaning1stCoveringIntervalTargetProperty); }
            set { SetValue<decimal?>(CareerWeaning1stCoveringIntervalTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeaning1stCoveringIntervalAlert
        {
            get { return GetValue<decimal?>(CareerWeaning1stCoveringIntervalAlertProperty); }
            set { SetValue<decimal?>(CareerWeaning1stCoveringIntervalAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeaningFertCoveringIntervalTarget
        {
            get { return GetValue<decimal?>(CareerWeaningFertCoveringIntervalTargetProperty); }
            set { SetValue<decimal?>(CareerWeaningFertCoveringIntervalTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeaningFertCoveringIntervalAlert
        {
            get { return GetValue<decimal?>(CareerWeaningFertCoveringIntervalAlertProperty); }
            set { SetValue<decimal?>(CareerWeaningFertCoveringIntervalAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerBetweenTwoFarrowingsIntervalTarget
        {
            get { return GetValue<decimal?>(CareerBetweenTwoFarrowingsIntervalTargetProperty); }
            set { SetValue<decimal?>(CareerBetweenTwoFarrowingsIntervalTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerBetweenTwoFarrowingsIntervalAlert
        {
            get { return GetValue<decimal?>(CareerBetweenTwoFarrowingsIntervalAlertProperty); }
            set { SetValue<decimal?>(CareerBetweenTwoFarrowingsIntervalAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerFertilityRateTarget
        {
            get { return GetValue<decimal?>(CareerFertilityRateTargetProperty); }
            set { SetValue<decimal?>(CareerFertilityRateTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerFertilityRateAlert
        {
            get { return GetValue<decimal?>(CareerFertilityRateAlertProperty); }
            set { SetValue<decimal?>(CareerFertilityRateAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerTotalBornNumberByLitterTarget
        {
            get { return GetValue<decimal?>(CareerTotalBornNumberByLitterTargetProperty); }
            set { SetValue<decimal?>(CareerTotalBornNumberByLitterTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerTotalBornNumberByLitterAlert
        {
            get { return GetValue<decimal?>(CareerTotalBornNumberByLitterAlertProperty); }
            set { SetValue<decimal?>(CareerTotalBornNumberByLitterAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerLivebornNumberByLitterTarget
        {
            get { return GetValue<decimal?>(CareerLivebornNumberByLitterTargetProperty); }
            set { SetValue<decimal?>(CareerLivebornNumberByLitterTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerLivebornNumberByLitterAlert
        {
            get { return GetValue<decimal?>(CareerLivebornNumberByLitterAlertProperty); }
            set { SetValue<decimal?>(CareerLivebornNumberByLitterAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeanedPigletsNumberByLitterTarget
        {
            get { return GetValue<decimal?>(CareerWeanedPigletsNumberByLitterTargetProperty); }
            set { SetValue<decimal?>(CareerWeanedPigletsNumberByLitterTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeanedPigletsNumberByLitterAlert
        {
            get { return GetValue<decimal?>(CareerWeanedPigletsNumberByLitterAlertProperty); }
            set { SetValue<decimal?>(CareerWeanedPigletsNumberByLitterAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerAverageWeightWeanedPigletTarget
        {
            get { return GetValue<decimal?>(CareerAverageWeightWeanedPigletTargetProperty); }
            set { SetValue<decimal?>(CareerAverageWeightWeanedPigletTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerAverageWeightWeanedPigletAlert
        {
            get { return GetValue<decimal?>(CareerAverageWeightWeanedPigletAlertProperty); }
            set { SetValue<decimal?>(CareerAverageWeightWeanedPigletAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerStillbornNumberByLitterTarget
        {
            get { return GetValue<decimal?>(CareerStillbornNumberByLitterTargetProperty); }
            set { SetValue<decimal?>(CareerStillbornNumberByLitterTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerStillbornNumberByLitterAlert
        {
            get { return GetValue<decimal?>(CareerStillbornNumberByLitterAlertProperty); }
            set { SetValue<decimal?>(CareerStillbornNumberByLitterAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerStillbornRateOnTotalBornTarget
        {
            get { return GetValue<decimal?>(CareerStillbornRateOnTotalBornTargetProperty); }
            set { SetValue<decimal?>(CareerStillbornRateOnTotalBornTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerStillbornRateOnTotalBornAlert
        {
            get { return GetValue<decimal?>(CareerStillbornRateOnTotalBornAlertProperty); }
            set { SetValue<decimal?>(CareerStillbornRateOnTotalBornAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerMortalityRateOnTotalBornTarget
        {
            get { return GetValue<decimal?>(CareerMortalityRateOnTotalBornTargetProperty); }
            set { SetValue<decimal?>(CareerMortalityRateOnTotalBornTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerMortalityRateOnTotalBornAlert
        {
            get { return GetValue<decimal?>(CareerMortalityRateOnTotalBornAlertProperty); }
            set { SetValue<decimal?>(CareerMortalityRateOnTotalBornAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerMortalityRateOnLivebornTarget
        {
            get { return GetValue<decimal?>(CareerMortalityRateOnLivebornTargetProperty); }
            set { SetValue<decimal?>(CareerMortalityRateOnLivebornTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerMortalityRateOnLivebornAlert
        {
            get { return GetValue<decimal?>(CareerMortalityRateOnLivebornAlertProperty); }
            set { SetValue<decimal?>(CareerMortalityRateOnLivebornAlertProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeanedNumberBySowByYearTarget
        {
            get { return GetValue<decimal?>(CareerWeanedNumberBySowByYearTargetProperty); }
            set { SetValue<decimal?>(CareerWeanedNumberBySowByYearTargetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? CareerWeanedNumberBySowByYearAlert
        {
            get { return GetValue<decimal?>(CareerWeanedNumberBySowByYearAlertProperty); }
            set { SetValue<decimal?>(CareerWeanedNumberBySowByYearAlertProperty, value); }
        }

        #endregion

    }
}
