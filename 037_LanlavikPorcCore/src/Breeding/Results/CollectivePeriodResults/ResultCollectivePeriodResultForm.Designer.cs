namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    #region using directives
    using System;
    using Lanlavik.Porc.Common.Input;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    #endregion

    /// <summary>
    /// Interaction logic for ResultCollectivePeriodResultForm.xaml
    /// </summary>
    public class ResultCollectivePeriodResultForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector
    {
        #region [Designer code]

        #region Constructors

        public ResultCollectivePeriodResultForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            this.SetCurrentReport(Lanlavik.Porc.Common.Input.PODisplayDataModesAvailables.Grid);
            base.DisplayDataModeChanged += this.ResultCollectivePeriodResultForm_DisplayDataModeChanged;
            this.xViewControl.Form = this;
            this.xFilterControl.DataContext = this.Module.FilterModule;
        }

        #endregion

        #region Properties
        public ResultCollectivePeriodResultModule Module
        {
            get { return (ResultCollectivePeriodResultModule)this.InternalModule; }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Methods

        void ResultCollectivePeriodResultForm_DisplayDataModeChanged(object sender, Lanlavik.ValueChangedEventArgs e)
        {
            this.SetCurrentReport(e.NewValue as Windows.Input.DisplayDataMode);
        }

        public void SaveToExcelExecute()
        {
            Windows.OfficeHelper.PasteInExcelExecute(this.Module, this.xResultCollectivePeriodResultDataGrid);
        }

        private void InitializeModule()
        {
            this.InternalModule = Windows.Data.UIModuleFactory.CreateModule<ResultCollectivePeriodResultModule>();
        }

        private void SetCurrentReport(Windows.Input.DisplayDataMode dataMode)
        {
            this.Module.IsGrid = dataMode == Lanlavik.Porc.Common.Input.PODisplayDataModesAvailables.Grid;

            if (dataMode == Lanlavik.Porc.Common.Input.PODisplayDataModesAvailables.Chart)
            {
                this.Module.ReportManager.SetReportContextStatic(Core.Common.Reports.ReportFunctionalityId.ResultCollectivePeriodResultChart,
                                                                 Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.FormTitle"));
            }
            else
            {
                this.Module.ReportManager.SetReportContextDynamic(Core.Common.Reports.ReportFunctionalityId.ResultCollectivePeriodResultGrid,
                                                                  this.xResultCollectivePeriodResultDataGrid);
            }            
        }
        #endregion
        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ResultCollectivePeriodResultForm xResultCollectivePeriodResultForm;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Input.ToolBarDisplayDataModeAction xDisplayDataModeActionControl;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Common.Views.ViewControl xViewControl;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedExpander xExpander;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal FilterCollectivePeriodResultControl xFilterControl;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGrid xResultCollectivePeriodResultDataGrid;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xSiteNumber;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xProductionUnitActivities;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xProductionUnitSpecialization;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xSitePostalCode;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xSiteCityName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xFarmGroupName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xFarmName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xFarmActivity;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xMemberNumber;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xCompanyNumber;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xFarmPostalCode;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xFarmCityName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridDatePickerColumn xLastBreedingEventDate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridDatePickerColumn xLastWeaningDate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridDatePickerColumn xPeriodStartDate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridDatePickerColumn xPeriodEndDate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeanedByPerProductiveSowPerYear;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeanedByPerPresentSowPerYear;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeanedByPerSowInProductionPerYear;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalBornPerFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberMummifiedPerFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalBornAndMummifiedPerFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberStillBornPerFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodStillBornOnTotalBornRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberLiveBornPerFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalWeanedByPerWeaning;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeaningWeanedByPerWeaning;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodLossPercentageOnTotalBorn;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodLossPercentageOnLiveBorn;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeaningsPerProductiveSowPerYear;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAverageIntervalFarrowingFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalFarrowingFarrowing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAveragePregnancyDuration;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAverageLactationDuration;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodTotalWeanedByAverageAge;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodTotalWeanedByAverageWeight;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAverageIntervalWeaningFirstCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFirstCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFirstCoveringRange1;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFirstCoveringRange2;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFirstCoveringRange3;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAverageIntervalWeaningFertilizingCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAverageEstimatedIntervalWeaningFertilizingCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCoveringRange1;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCoveringRange2;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCoveringRange3;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCoveringRange4;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCoveringRange5;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberIntervalWeaningFertilizingCoveringRange6;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberAbortions;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberRuntsPerAbortion;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberShiftedCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberShiftedFirstCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberFertilizingShiftedFirstCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFertilizingShiftedFirstCoveringRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberEntriesFemale;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFemalesEntryOutputBalance;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAnnualTurnoverRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFirstCoveringFirstParityAverageAge;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFarrowingFirstParityAverageAge;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFarrowingParityAverageAgeg;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFirstParityWeaningsRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberFirstParityWeanings;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodWeaningAverageParity;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodIntervalEntryFirstCoveringFirstParity;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedFemales;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedGilts;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedSows;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedFemalesOnEntry;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedFemalesOnCovering;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedFemalesOnAbortion;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedFemalesOnWeaning;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberDeadFemales;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberDeadGilts;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberDeadSows;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAnnualCullingRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAnnualDeadFemalesRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAgeReformedFemales;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodParitysNumberPerReformedSow;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodParityReformedFemales;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAbortionsNumberPerReformedSow;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAverageIntervalWeaningOutput;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberOfFemalesPresent;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberOfGiltsPresent;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberOfSowsInProduction;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberOfMalesPresent;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeanings;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberAdoptiveWeanings;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberArtificialWeanings;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalWeanedBy;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeaningWeanedBy;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodWeaningWeanedByRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberAdoptiveWeaningWeanedBy;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAdoptiveWeaningWeanedByRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberArtificialWeaningWeanedBy;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodArtificialWeaningWeanedByRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAdoptedRemovedBalance;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalAdopted;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalRemoved;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAdoptedRemovedBalanceOnWeanedByRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberCoveringInUP;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberCoveringInUPRealFertilizing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberCoveringInUPRealNotFertilizing;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFertilizingCoveringRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberFarrowings;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodFarrowingsOnCoveringsRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberTotalBorns;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberMummies;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberLiveBorns;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberStillBorns;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberFemaleLiveBorns;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberMaleLiveBorns;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodLiveBornAverageWeight;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberWeaningsPerSowInProductionPerYear;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberOfUnproductiveDaysPerSowPerYear;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberOfUnproductiveDaysPerWeaning;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberSoldFemales;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodAnnualSoldFemalesRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberEarlyAbortions;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberLateAbortions;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberEntriesMale;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberReformedMales;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberEntriesGilt;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodNumberEntriesSow;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodSowsInProductionOnFemalesPresentRate;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodIntervalEntryFertilizingCoveringFirstParity;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridTextColumn xColPeriodLossPercentageArtificialWeaning;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationLabel xResultCollectivePeriodResultFooterTotal;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal1;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal2;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal3;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal4;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal5;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal6;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal7;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal8;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal9;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal10;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal11;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal12;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal13;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal14;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal15;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal16;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal17;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal18;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal19;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal20;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal21;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal22;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal23;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal24;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal25;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal26;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal27;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal28;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal29;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal30;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal31;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal32;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal33;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal34;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal35;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal36;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal37;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal38;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal39;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal40;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal41;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal42;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal43;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal45;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal46;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal47;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal48;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal49;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal50;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal51;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal52;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal53;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal54;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal55;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal56;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal57;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal58;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal59;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal60;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterTotal61;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationLabel xBatchesFollowUpFooterAverage;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage1;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage2;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage3;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage4;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage5;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage6;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage7;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage8;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage9;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage10;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage11;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage12;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage13;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage14;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage15;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage16;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage17;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage18;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage19;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage20;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage21;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage22;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage23;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage24;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage25;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage26;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage27;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage28;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage29;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage31;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage32;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage33;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage34;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage35;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage36;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage37;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage38;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage39;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage40;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage41;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage42;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage43;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage44;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage45;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage46;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage47;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage48;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage49;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage50;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage51;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage52;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Windows.Controls.ExtendedDataGridInformationCell xResultCollectivePeriodResultFooterAverage53;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xDistributionGraph1ResultCriterion;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal GraphDistribution1Control xGraphDistribution1Control;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xDistributionGraph2ResultCriterion;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal GraphDistribution2Control xGraphDistribution2Control;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xChangeGraph1ResultCriterion;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal GraphChangeControl xGraphChangeControl;

        private bool _contentLoaded;

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocator = new System.Uri("/PO.Core.UI;V2.20.2.0;component/breeding/results/collectiveperiodresults/resultcollectiveperiodresultform.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.xResultCollectivePeriodResultForm = ((Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm)(target));
                    return;
                case 2:
                    this.xDisplayDataModeActionControl = ((Lanlavik.Windows.Input.ToolBarDisplayDataModeAction)(target));
                    return;
                case 3:
                    this.xViewControl = ((Lanlavik.Porc.Core.Common.Views.ViewControl)(target));
                    return;
                case 4:
                    this.xExpander = ((Lanlavik.Windows.Controls.ExtendedExpander)(target));
                    return;
                case 5:
                    this.xFilterControl = ((Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.FilterCollectivePeriodResultControl)(target));
                    return;
                case 6:
                    this.xResultCollectivePeriodResultDataGrid = ((Lanlavik.Windows.Controls.ExtendedDataGrid)(target));
                    return;
                case 7:
                    this.xSiteNumber = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 8:
                    this.xName = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 9:
                    this.xProductionUnitActivities = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 10:
                    this.xProductionUnitSpecialization = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 11:
                    this.xSitePostalCode = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 12:
                    this.xSiteCityName = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 13:
                    this.xFarmGroupName = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 14:
                    this.xFarmName = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 15:
                    this.xFarmActivity = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 16:
                    this.xMemberNumber = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 17:
                    this.xCompanyNumber = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 18:
                    this.xFarmPostalCode = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 19:
                    this.xFarmCityName = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 20:
                    this.xLastBreedingEventDate = ((Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn)(target));
                    return;
                case 21:
                    this.xLastWeaningDate = ((Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn)(target));
                    return;
                case 22:
                    this.xPeriodStartDate = ((Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn)(target));
                    return;
                case 23:
                    this.xPeriodEndDate = ((Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn)(target));
                    return;
                case 24:
                    this.xColPeriodNumberWeanedByPerProductiveSowPerYear = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 25:
                    this.xColPeriodNumberWeanedByPerPresentSowPerYear = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 26:
                    this.xColPeriodNumberWeanedByPerSowInProductionPerYear = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 27:
                    this.xColPeriodNumberTotalBornPerFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 28:
                    this.xColPeriodNumberMummifiedPerFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 29:
                    this.xColPeriodNumberTotalBornAndMummifiedPerFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 30:
                    this.xColPeriodNumberStillBornPerFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 31:
                    this.xColPeriodStillBornOnTotalBornRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 32:
                    this.xColPeriodNumberLiveBornPerFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 33:
                    this.xColPeriodNumberTotalWeanedByPerWeaning = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 34:
                    this.xColPeriodNumberWeaningWeanedByPerWeaning = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 35:
                    this.xColPeriodLossPercentageOnTotalBorn = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 36:
                    this.xColPeriodLossPercentageOnLiveBorn = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 37:
                    this.xColPeriodNumberWeaningsPerProductiveSowPerYear = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 38:
                    this.xColPeriodAverageIntervalFarrowingFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 39:
                    this.xColPeriodNumberIntervalFarrowingFarrowing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 40:
                    this.xColPeriodAveragePregnancyDuration = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 41:
                    this.xColPeriodAverageLactationDuration = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 42:
                    this.xColPeriodTotalWeanedByAverageAge = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 43:
                    this.xColPeriodTotalWeanedByAverageWeight = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 44:
                    this.xColPeriodAverageIntervalWeaningFirstCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 45:
                    this.xColPeriodNumberIntervalWeaningFirstCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 46:
                    this.xColPeriodNumberIntervalWeaningFirstCoveringRange1 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 47:
                    this.xColPeriodNumberIntervalWeaningFirstCoveringRange2 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 48:
                    this.xColPeriodNumberIntervalWeaningFirstCoveringRange3 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 49:
                    this.xColPeriodAverageIntervalWeaningFertilizingCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 50:
                    this.xColPeriodAverageEstimatedIntervalWeaningFertilizingCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 51:
                    this.xColPeriodNumberIntervalWeaningFertilizingCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 52:
                    this.xColPeriodNumberIntervalWeaningFertilizingCoveringRange1 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 53:
                    this.xColPeriodNumberIntervalWeaningFertilizingCoveringRange2 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 54:
                    this.xColPeriodNumberIntervalWeaningFertilizingCoveringRange3 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 55:
                    this.xColPeriodNumberIntervalWeaningFertilizingCoveringRange4 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 56:
                    this.xColPeriodNumberIntervalWeaningFertilizingCoveringRange5 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 57:
                    this.xColPeriodNumberIntervalWeaningFertilizingCoveringRange6 = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 58:
                    this.xColPeriodNumberAbortions = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 59:
                    this.xColPeriodNumberRuntsPerAbortion = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 60:
                    this.xColPeriodNumberShiftedCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 61:
                    this.xColPeriodNumberShiftedFirstCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 62:
                    this.xColPeriodNumberFertilizingShiftedFirstCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 63:
                    this.xColPeriodFertilizingShiftedFirstCoveringRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 64:
                    this.xColPeriodNumberEntriesFemale = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 65:
                    this.xColPeriodFemalesEntryOutputBalance = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 66:
                    this.xColPeriodAnnualTurnoverRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 67:
                    this.xColPeriodFirstCoveringFirstParityAverageAge = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 68:
                    this.xColPeriodFarrowingFirstParityAverageAge = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 69:
                    this.xColPeriodFarrowingParityAverageAgeg = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 70:
                    this.xColPeriodFirstParityWeaningsRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 71:
                    this.xColPeriodNumberFirstParityWeanings = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 72:
                    this.xColPeriodWeaningAverageParity = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 73:
                    this.xColPeriodIntervalEntryFirstCoveringFirstParity = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 74:
                    this.xColPeriodNumberReformedFemales = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 75:
                    this.xColPeriodNumberReformedGilts = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 76:
                    this.xColPeriodNumberReformedSows = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 77:
                    this.xColPeriodNumberReformedFemalesOnEntry = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 78:
                    this.xColPeriodNumberReformedFemalesOnCovering = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 79:
                    this.xColPeriodNumberReformedFemalesOnAbortion = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 80:
                    this.xColPeriodNumberReformedFemalesOnWeaning = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 81:
                    this.xColPeriodNumberDeadFemales = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 82:
                    this.xColPeriodNumberDeadGilts = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 83:
                    this.xColPeriodNumberDeadSows = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 84:
                    this.xColPeriodAnnualCullingRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 85:
                    this.xColPeriodAnnualDeadFemalesRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 86:
                    this.xColPeriodAgeReformedFemales = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 87:
                    this.xColPeriodParitysNumberPerReformedSow = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 88:
                    this.xColPeriodParityReformedFemales = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 89:
                    this.xColPeriodAbortionsNumberPerReformedSow = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 90:
                    this.xColPeriodAverageIntervalWeaningOutput = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 91:
                    this.xColPeriodNumberOfFemalesPresent = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 92:
                    this.xColPeriodNumberOfGiltsPresent = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 93:
                    this.xColPeriodNumberOfSowsInProduction = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 94:
                    this.xColPeriodNumberOfMalesPresent = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 95:
                    this.xColPeriodNumberWeanings = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 96:
                    this.xColPeriodNumberAdoptiveWeanings = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 97:
                    this.xColPeriodNumberArtificialWeanings = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 98:
                    this.xColPeriodNumberTotalWeanedBy = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 99:
                    this.xColPeriodNumberWeaningWeanedBy = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 100:
                    this.xColPeriodWeaningWeanedByRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 101:
                    this.xColPeriodNumberAdoptiveWeaningWeanedBy = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 102:
                    this.xColPeriodAdoptiveWeaningWeanedByRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 103:
                    this.xColPeriodNumberArtificialWeaningWeanedBy = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 104:
                    this.xColPeriodArtificialWeaningWeanedByRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 105:
                    this.xColPeriodAdoptedRemovedBalance = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 106:
                    this.xColPeriodNumberTotalAdopted = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 107:
                    this.xColPeriodNumberTotalRemoved = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 108:
                    this.xColPeriodAdoptedRemovedBalanceOnWeanedByRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 109:
                    this.xColPeriodNumberCoveringInUP = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 110:
                    this.xColPeriodNumberCoveringInUPRealFertilizing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 111:
                    this.xColPeriodNumberCoveringInUPRealNotFertilizing = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 112:
                    this.xColPeriodFertilizingCoveringRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 113:
                    this.xColPeriodNumberFarrowings = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 114:
                    this.xColPeriodFarrowingsOnCoveringsRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 115:
                    this.xColPeriodNumberTotalBorns = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 116:
                    this.xColPeriodNumberMummies = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 117:
                    this.xColPeriodNumberLiveBorns = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 118:
                    this.xColPeriodNumberStillBorns = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 119:
                    this.xColPeriodNumberFemaleLiveBorns = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 120:
                    this.xColPeriodNumberMaleLiveBorns = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 121:
                    this.xColPeriodLiveBornAverageWeight = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 122:
                    this.xColPeriodNumberWeaningsPerSowInProductionPerYear = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 123:
                    this.xColPeriodNumberOfUnproductiveDaysPerSowPerYear = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 124:
                    this.xColPeriodNumberOfUnproductiveDaysPerWeaning = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 125:
                    this.xColPeriodNumberSoldFemales = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 126:
                    this.xColPeriodAnnualSoldFemalesRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 127:
                    this.xColPeriodNumberEarlyAbortions = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 128:
                    this.xColPeriodNumberLateAbortions = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 129:
                    this.xColPeriodNumberEntriesMale = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 130:
                    this.xColPeriodNumberReformedMales = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 131:
                    this.xColPeriodNumberEntriesGilt = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 132:
                    this.xColPeriodNumberEntriesSow = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 133:
                    this.xColPeriodSowsInProductionOnFemalesPresentRate = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 134:
                    this.xColPeriodIntervalEntryFertilizingCoveringFirstParity = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 135:
                    this.xColPeriodLossPercentageArtificialWeaning = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
                    return;
                case 136:
                    this.xResultCollectivePeriodResultFooterTotal = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationLabel)(target));
                    return;
                case 137:
                    this.xResultCollectivePeriodResultFooterTotal1 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 138:
                    this.xResultCollectivePeriodResultFooterTotal2 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 139:
                    this.xResultCollectivePeriodResultFooterTotal3 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 140:
                    this.xResultCollectivePeriodResultFooterTotal4 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 141:
                    this.xResultCollectivePeriodResultFooterTotal5 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 142:
                    this.xResultCollectivePeriodResultFooterTotal6 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 143:
                    this.xResultCollectivePeriodResultFooterTotal7 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 144:
                    this.xResultCollectivePeriodResultFooterTotal8 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 145:
                    this.xResultCollectivePeriodResultFooterTotal9 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 146:
                    this.xResultCollectivePeriodResultFooterTotal10 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 147:
                    this.xResultCollectivePeriodResultFooterTotal11 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 148:
                    this.xResultCollectivePeriodResultFooterTotal12 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 149:
                    this.xResultCollectivePeriodResultFooterTotal13 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 150:
                    this.xResultCollectivePeriodResultFooterTotal14 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 151:
                    this.xResultCollectivePeriodResultFooterTotal15 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 152:
                    this.xResultCollectivePeriodResultFooterTotal16 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 153:
                    this.xResultCollectivePeriodResultFooterTotal17 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 154:
                    this.xResultCollectivePeriodResultFooterTotal18 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 155:
                    this.xResultCollectivePeriodResultFooterTotal19 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 156:
                    this.xResultCollectivePeriodResultFooterTotal20 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 157:
                    this.xResultCollectivePeriodResultFooterTotal21 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 158:
                    this.xResultCollectivePeriodResultFooterTotal22 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 159:
                    this.xResultCollectivePeriodResultFooterTotal23 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 160:
                    this.xResultCollectivePeriodResultFooterTotal24 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 161:
                    this.xResultCollectivePeriodResultFooterTotal25 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 162:
                    this.xResultCollectivePeriodResultFooterTotal26 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 163:
                    this.xResultCollectivePeriodResultFooterTotal27 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 164:
                    this.xResultCollectivePeriodResultFooterTotal28 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 165:
                    this.xResultCollectivePeriodResultFooterTotal29 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 166:
                    this.xResultCollectivePeriodResultFooterTotal30 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 167:
                    this.xResultCollectivePeriodResultFooterTotal31 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 168:
                    this.xResultCollectivePeriodResultFooterTotal32 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 169:
                    this.xResultCollectivePeriodResultFooterTotal33 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 170:
                    this.xResultCollectivePeriodResultFooterTotal34 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 171:
                    this.xResultCollectivePeriodResultFooterTotal35 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 172:
                    this.xResultCollectivePeriodResultFooterTotal36 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 173:
                    this.xResultCollectivePeriodResultFooterTotal37 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 174:
                    this.xResultCollectivePeriodResultFooterTotal38 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 175:
                    this.xResultCollectivePeriodResultFooterTotal39 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 176:
                    this.xResultCollectivePeriodResultFooterTotal40 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 177:
                    this.xResultCollectivePeriodResultFooterTotal41 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 178:
                    this.xResultCollectivePeriodResultFooterTotal42 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 179:
                    this.xResultCollectivePeriodResultFooterTotal43 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 180:
                    this.xResultCollectivePeriodResultFooterTotal45 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 181:
                    this.xResultCollectivePeriodResultFooterTotal46 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 182:
                    this.xResultCollectivePeriodResultFooterTotal47 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 183:
                    this.xResultCollectivePeriodResultFooterTotal48 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 184:
                    this.xResultCollectivePeriodResultFooterTotal49 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 185:
                    this.xResultCollectivePeriodResultFooterTotal50 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 186:
                    this.xResultCollectivePeriodResultFooterTotal51 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 187:
                    this.xResultCollectivePeriodResultFooterTotal52 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 188:
                    this.xResultCollectivePeriodResultFooterTotal53 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 189:
                    this.xResultCollectivePeriodResultFooterTotal54 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 190:
                    this.xResultCollectivePeriodResultFooterTotal55 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 191:
                    this.xResultCollectivePeriodResultFooterTotal56 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 192:
                    this.xResultCollectivePeriodResultFooterTotal57 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 193:
                    this.xResultCollectivePeriodResultFooterTotal58 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 194:
                    this.xResultCollectivePeriodResultFooterTotal59 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 195:
                    this.xResultCollectivePeriodResultFooterTotal60 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 196:
                    this.xResultCollectivePeriodResultFooterTotal61 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 197:
                    this.xBatchesFollowUpFooterAverage = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationLabel)(target));
                    return;
                case 198:
                    this.xResultCollectivePeriodResultFooterAverage1 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 199:
                    this.xResultCollectivePeriodResultFooterAverage2 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 200:
                    this.xResultCollectivePeriodResultFooterAverage3 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 201:
                    this.xResultCollectivePeriodResultFooterAverage4 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 202:
                    this.xResultCollectivePeriodResultFooterAverage5 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 203:
                    this.xResultCollectivePeriodResultFooterAverage6 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 204:
                    this.xResultCollectivePeriodResultFooterAverage7 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 205:
                    this.xResultCollectivePeriodResultFooterAverage8 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 206:
                    this.xResultCollectivePeriodResultFooterAverage9 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 207:
                    this.xResultCollectivePeriodResultFooterAverage10 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 208:
                    this.xResultCollectivePeriodResultFooterAverage11 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 209:
                    this.xResultCollectivePeriodResultFooterAverage12 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 210:
                    this.xResultCollectivePeriodResultFooterAverage13 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 211:
                    this.xResultCollectivePeriodResultFooterAverage14 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 212:
                    this.xResultCollectivePeriodResultFooterAverage15 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 213:
                    this.xResultCollectivePeriodResultFooterAverage16 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 214:
                    this.xResultCollectivePeriodResultFooterAverage17 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 215:
                    this.xResultCollectivePeriodResultFooterAverage18 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 216:
                    this.xResultCollectivePeriodResultFooterAverage19 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 217:
                    this.xResultCollectivePeriodResultFooterAverage20 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 218:
                    this.xResultCollectivePeriodResultFooterAverage21 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 219:
                    this.xResultCollectivePeriodResultFooterAverage22 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 220:
                    this.xResultCollectivePeriodResultFooterAverage23 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 221:
                    this.xResultCollectivePeriodResultFooterAverage24 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 222:
                    this.xResultCollectivePeriodResultFooterAverage25 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 223:
                    this.xResultCollectivePeriodResultFooterAverage26 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 224:
                    this.xResultCollectivePeriodResultFooterAverage27 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 225:
                    this.xResultCollectivePeriodResultFooterAverage28 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 226:
                    this.xResultCollectivePeriodResultFooterAverage29 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 227:
                    this.xResultCollectivePeriodResultFooterAverage31 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 228:
                    this.xResultCollectivePeriodResultFooterAverage32 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 229:
                    this.xResultCollectivePeriodResultFooterAverage33 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 230:
                    this.xResultCollectivePeriodResultFooterAverage34 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 231:
                    this.xResultCollectivePeriodResultFooterAverage35 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 232:
                    this.xResultCollectivePeriodResultFooterAverage36 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 233:
                    this.xResultCollectivePeriodResultFooterAverage37 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 234:
                    this.xResultCollectivePeriodResultFooterAverage38 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 235:
                    this.xResultCollectivePeriodResultFooterAverage39 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 236:
                    this.xResultCollectivePeriodResultFooterAverage40 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 237:
                    this.xResultCollectivePeriodResultFooterAverage41 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 238:
                    this.xResultCollectivePeriodResultFooterAverage42 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 239:
                    this.xResultCollectivePeriodResultFooterAverage43 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 240:
                    this.xResultCollectivePeriodResultFooterAverage44 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 241:
                    this.xResultCollectivePeriodResultFooterAverage45 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 242:
                    this.xResultCollectivePeriodResultFooterAverage46 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 243:
                    this.xResultCollectivePeriodResultFooterAverage47 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 244:
                    this.xResultCollectivePeriodResultFooterAverage48 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 245:
                    this.xResultCollectivePeriodResultFooterAverage49 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 246:
                    this.xResultCollectivePeriodResultFooterAverage50 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 247:
                    this.xResultCollectivePeriodResultFooterAverage51 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 248:
                    this.xResultCollectivePeriodResultFooterAverage52 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 249:
                    this.xResultCollectivePeriodResultFooterAverage53 = ((Lanlavik.Windows.Controls.ExtendedDataGridInformationCell)(target));
                    return;
                case 250:
                    this.xDistributionGraph1ResultCriterion = ((Lanlavik.Windows.Controls.Lookup)(target));
                    return;
                case 251:
                    this.xGraphDistribution1Control = ((GraphDistribution1Control)(target));
                    return;
                case 252:
                    this.xDistributionGraph2ResultCriterion = ((Lanlavik.Windows.Controls.Lookup)(target));
                    return;
                case 253:
                    this.xGraphDistribution2Control = ((GraphDistribution2Control)(target));
                    return;
                case 254:
                    this.xChangeGraph1ResultCriterion = ((Lanlavik.Windows.Controls.Lookup)(target));
                    return;
                case 255:
                    this.xGraphChangeControl = ((GraphChangeControl)(target));
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
    }
}
