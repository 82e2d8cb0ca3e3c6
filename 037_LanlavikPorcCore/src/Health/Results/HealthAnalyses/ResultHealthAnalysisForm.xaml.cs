using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common.Reports;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Form for the result of the analysis of health
    /// </summary>
    public partial class ResultHealthAnalysisForm: UIForm
    {
        #region Constructors
        /// <summary>
        /// Initialize UIForm
        /// </summary>
        public ResultHealthAnalysisForm()
        {
            // The module must exist before SetCurrentReport below reads Module.ReportManager, so
            // it is created ahead of the visual tree.
            InitializeModule();
            InitializeComponent();
            xGraphTreatmentKindsControl.xGraphTreatmentKinds.MouseDoubleClick += XGraphTreatmentKinds_MouseDoubleClick;
            xGraphTherapeuticClassesControl.xGraphTherapeuticClasses.MouseDoubleClick += XGraphTherapeuticClasses_MouseDoubleClick;
            xGraphHealthReasonFamiliesControl.xGraphHealthReasonFamilies.MouseDoubleClick += XGraphHealthReasonFamilies_MouseDoubleClick;
            xGraphHealthReasonsControl.xGraphHealthReasons.MouseDoubleClick += XGraphHealthReasons_MouseDoubleClick;
            xGraphTreatmentAnalysisControl.xGraphTreatmentAnalysis.MouseDoubleClick += XGraphTreatmentAnalysis_MouseDoubleClick;
            xIsBreederHealthAnalysisSelected.Checked += xIsBreederHealthAnalysisSelected_Checked;
            xIsPigletHealthAnalysisSelected.Checked += xIsPigletHealthAnalysisSelected_Checked;
            // The breeder radio button starts checked in XAML, and setting IsChecked there raises
            // Checked before these handlers are attached, so the breeder report is set explicitly
            // here.
            SetCurrentReport(Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportBreederHealthAnalysis"));

            // Single clicks on the family chart's labels and bars filter the other charts; only
            // the axes and series present at construction get the handler, so series added later
            // are not wired.
            foreach (Axis axis in xGraphHealthReasonFamiliesControl.xGraphHealthReasonFamilies.AxesX)
            {
                axis.MouseLeftButtonUp += HealthReasonFamilyDataSeries_MouseLeftButtonUp;
            }
            foreach (DataSeries series in xGraphHealthReasonFamiliesControl.xGraphHealthReasonFamilies.Series)
            {
                series.MouseLeftButtonUp += HealthReasonFamilyDataSeries_MouseLeftButtonUp;
            }
            // Same wiring for the health reason chart, which filters by a single reason instead of
            // a family.
            foreach (Axis axis in xGraphHealthReasonsControl.xGraphHealthReasons.AxesX)
            {
                axis.MouseLeftButtonUp += HealthReasonDataSeries_MouseLeftButtonUp;
            }
            foreach (DataSeries series in xGraphHealthReasonsControl.xGraphHealthReasons.Series)
            {
                series.MouseLeftButtonUp += HealthReasonDataSeries_MouseLeftButtonUp;
            }

        }

        /// <summary>
        /// Determines whether this form is scrollable by default (when form is embedded).
        /// </summary>
        public override bool IsScrollableDefault
        {
            // The charts share a fixed grid and size to the form, so the embedded form does not
            // scroll.
            get { return false; }
        }

        private void xIsBreederHealthAnalysisSelected_Checked(object sender, RoutedEventArgs e)
        {
            SetCurrentReport(Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportBreederHealthAnalysis"));
        }

        private void xIsPigletHealthAnalysisSelected_Checked(object sender, RoutedEventArgs e)
        {
            SetCurrentReport(Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportPigletHealthAnalysis"));
        }
        #endregion

        /// <summary>
        /// Initialize module linked to this form and get reference on it
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<ResultHealthAnalysisModule>();
        }

        /// <summary>
        /// The main module
        /// </summary>
        public ResultHealthAnalysisModule Module
        {
            get { return (ResultHealthAnalysisModule)InternalModule; }
        }

        #region Event
        private void XGraphTreatmentKinds_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                // Defaults to the family view; an axis label has no series, so label double-clicks
                // always open it.
                bool isFamilyGraph = true;
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    // The axis label position is the enum's numeric value; labels that match no
                    // TreatmentKind are ignored rather than parsed, since Enum.Parse would accept
                    // an undefined number and pass it on.
                    if (Enum.IsDefined(typeof(TreatmentKind), Convert.ToInt32(axisLabelData.LabelPosition, CultureInfo.InvariantCulture)))
                    {
                        TreatmentKind treatmentKind = (TreatmentKind)Enum.Parse(typeof(TreatmentKind), axisLabelData.LabelPosition.ToString());
                        Module.ShowResultTreatmentKind(isFamilyGraph, treatmentKind);
                    }
                }
                else if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    // The bar's X value carries the item id, so the detail is chosen from the data
                    // point, not from its label text.
                    DataSeries series = ((DataPoint)data.Element).Parent;
                    if (series != null)
                    {
                        // Only the selected-period series opens the family view; a bar from any
                        // other series of this chart opens the comparison view, while a click with
                        // no parent series keeps the default of true.
                        isFamilyGraph = (series.Name == "xTreatmentKindsSelectedPeriodGraph");
                    }

                    Module.ShowResultTreatmentKind(isFamilyGraph, (TreatmentKind)dataPoint.XValue);
                }
            }
        }

        private void XGraphTherapeuticClasses_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {

                bool isFamilyGraph = true;
                int? therapeuticClassId = null;
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    // An axis label always opens the family view and ends the handler, so the data
                    // point branch below is never reached for it.
                    Module.ShowResultTherapeuticClass(isFamilyGraph, Convert.ToInt32(axisLabelData.LabelPosition, CultureInfo.InvariantCulture));
                    return;
                }

                if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    therapeuticClassId = (int)dataPoint.XValue;
                    DataSeries series = ((DataPoint)data.Element).Parent;
                    if (series != null)
                    {
                        // Only the selected-period series counts as the family graph; other series
                        // of the chart open the other view.
                        isFamilyGraph = (series.Name == "xTherapeuticClassesSelectedPeriodGraph");
                    }
                    Module.ShowResultTherapeuticClass(isFamilyGraph, therapeuticClassId);
                }
            }
        }

        private void XGraphHealthReasonFamilies_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                bool isFamilyGraph = true;
                int? healthReasonFamilyId = null;
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    Module.ShowResultHealthReasonFamily(isFamilyGraph, Convert.ToInt32(axisLabelData.LabelPosition, CultureInfo.InvariantCulture));
                    return;
                }

                if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    healthReasonFamilyId = (int)dataPoint.XValue;
                    DataSeries series = ((DataPoint)data.Element).Parent;
                    if (series != null)
                    {
                        // Only the selected-period series counts as the family graph; other series
                        // of the chart open the other view.
                        isFamilyGraph = (series.Name == "xHealthReasonFamilySelectedPeriodGraph");
                    }
                    Module.ShowResultHealthReasonFamily(isFamilyGraph, healthReasonFamilyId);
                }
            }
        }

        private void XGraphHealthReasons_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                bool isFamilyGraph = true;
                int? healthReasonId = null;
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    // This conversion uses the current culture, unlike the other handlers which
                    // convert with the invariant culture.
                    Module.ShowResultHealthReason(isFamilyGraph, Convert.ToInt32(axisLabelData.LabelPosition));
                    return;
                }

                if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    healthReasonId = (int)dataPoint.XValue;
                    DataSeries series = ((DataPoint)data.Element).Parent;
                    if (series != null)
                    {
                        // Only the selected-period series counts as the family graph; other series
                        // of the chart open the other view.
                        isFamilyGraph = (series.Name == "xHealthReasonsSelectedPeriodGraph");
                    }
                    Module.ShowResultHealthReason(isFamilyGraph, healthReasonId);
                }
            }
        }

        private void XGraphTreatmentAnalysis_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                bool isFamilyGraph = true;
                int? treatmentId = null;
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    Module.ShowResultTreatmentAnalysis(isFamilyGraph, Convert.ToInt32(axisLabelData.LabelPosition, CultureInfo.InvariantCulture));
                    return;
                }

                if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    treatmentId = (int)dataPoint.XValue;
                    DataSeries series = ((DataPoint)data.Element).Parent;
                    if (series != null)
                    {
                        // Only the selected-period series counts as the family graph; other series
                        // of the chart open the other view.
                        isFamilyGraph = (series.Name == "xTreatmentAnalysesSelectedPeriodGraph");
                    }
                    Module.ShowResultTreatmentAnalysis(isFamilyGraph, treatmentId);
                }
            }
        }

        /// <summary>
        /// Handles single clicks on both the axis labels and the bars of the family chart, since
        /// both are wired to it in the constructor.
        /// </summary>
        private void HealthReasonFamilyDataSeries_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    Module.SetHealthReasonFamily(Convert.ToInt32(axisLabelData.LabelPosition, CultureInfo.InvariantCulture));
                    return;
                }

                if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    Module.SetHealthReasonFamily((int)dataPoint.XValue);
                    // The bar is deselected after filtering so the chart does not keep a
                    // highlighted point once the other charts have been refreshed.
                    dataPoint.Selected = false;
                }
            }
        }

        /// <summary>
        /// Handles single clicks on both the axis labels and the bars of the health reason chart.
        /// </summary>
        private void HealthReasonDataSeries_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if ((data != null) && (data is AxisLabelData))
                {
                    AxisLabelData axisLabelData = data as AxisLabelData;
                    Module.SetHealthReasonId(Convert.ToInt32(axisLabelData.LabelPosition, CultureInfo.InvariantCulture));
                    return;
                }

                if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    DataPoint dataPoint = data.Element as DataPoint;
                    Module.SetHealthReasonId((int)dataPoint.XValue);
                    // The bar is deselected after filtering so the chart does not keep a
                    // highlighted point once the other charts have been refreshed.
                    dataPoint.Selected = false;
                }
            }
        }

        /// <summary>
        /// Sets the current report context static.
        /// </summary>
        /// <param name="title">The title of the report.</param>
        private void SetCurrentReport(string title)
        {
            // The report title follows the selected animal type; the orientation is taken from the
            // current report setting each time.
            Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.HealthAnalysis, title, ReportSetting.CurrentOrientation);
        }
        #endregion
    }
}
