/*
 * Displays localization follow-up results in a grouped data grid, with a filter control bound to
 * the module's filter. The constructor builds the UI, creates the module, and only then wires the
 * grid grouping, the filter's data context and the parameter-change handler, because those steps
 * read Module. Each time parameters are prepared, the grid is registered with the report manager
 * under the localization follow-up report id and the localized form title. Double-clicking a cell
 * asks the module to show the result for that cell's column position, and the grid can be pasted
 * into Excel. A pass-through converter for the follow-up kind sits beside the form.
 */
#region Directives
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.Reports;
#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps {
    /// <summary>
    /// Interaction logic for ResultLocalizationFollowUpForm.xaml
    /// </summary>
    public partial class ResultLocalizationFollowUpForm : UIForm {
        #region ResultLocalizationFollowUpModule Module
        /// <summary>
        /// Initializes module.
        /// </summary>
        private void InitializeModule() {
            // Module casts this stored value back, so this must run before any code reads Module.
            InternalModule = UIModuleFactory.CreateModule<ResultLocalizationFollowUpModule>();
        }

        /// <summary>
        /// Returns ResultLocalizationFollowUpForm module
        /// </summary>
        public ResultLocalizationFollowUpModule Module {
            // Yields null until InitializeModule has run.
            get { return (ResultLocalizationFollowUpModule)InternalModule; }
        }

        /// <summary>
        /// Overrides the base default so the form starts non-scrollable.
        /// </summary>
        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the ResultLocalizationFollowUpForm form.
        /// </summary>
        public ResultLocalizationFollowUpForm() {
            InitializeComponent();
            // Must come after InitializeComponent, which creates the named controls, and before
            // the lines below, which use Module.
            InitializeModule();

            // Any group styles declared on the grid are replaced by this single style from the
            // form's resources.
            GroupStyle groupStyle = this.Resources["ResultLocalizationFollowUpGroupStyle"] as GroupStyle;
            xResultLocalizationFollowUpDataGrid.GroupStyle.Clear();
            xResultLocalizationFollowUpDataGrid.GroupStyle.Add(groupStyle);

            xFilterControl.DataContext = Module.FilterModule;
            // The report context is refreshed on every parameter change rather than set once here.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultLocalizationFollowUpForm_PrepareParamChanged);
        }

        private void ResultLocalizationFollowUpForm_PrepareParamChanged(object sender, ParamChangeEventArgs e) {
            SetCurrentReport();
        }

        private void SetCurrentReport() {
            // The grid control itself is passed, so the report reflects its contents at the time
            // of reporting.
            Module.ReportManager.SetReportContextDynamic(
                        ReportFunctionalityId.LocalizationFollowUp,
                        xResultLocalizationFollowUpDataGrid,
                        ApplicationResources.Instance.GetString("Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUpForm.FormTitle"));
        }

        #endregion

        public void SaveToExcelExecute() {
            // Hands both the module and the grid to the shared Excel helper.
            OfficeHelper.PasteInExcelExecute(Module, xResultLocalizationFollowUpDataGrid, null);
        }

        private void xResultLocalizationFollowUpDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            Lanlavik.Windows.Controls.ExtendedDataGrid dataGrid = sender as Lanlavik.Windows.Controls.ExtendedDataGrid;
            // Column is null when no cell is current, in which case the double-click does nothing.
            if (null != dataGrid && null != dataGrid.CurrentCell.Column) {
                // DisplayIndex is the on-screen position. If the user drags the third column to
                // the front, a double-click on it passes 0, not 2.
                Module.ShowResult(dataGrid.CurrentCell.Column.DisplayIndex);
            }
        }
    }

    /// <summary>
    /// Converter implementing IValueConverter interface.
    /// Declared as converting LocalizationFollowUpKind to string; passes the value through unchanged.
    /// </summary>
    [ValueConversion(typeof(LocalizationFollowUpKind), typeof(string))]
    public class LocalizationFollowUpKindToStringConverter : IValueConverter {

        /// <summary>
        /// Method that returns the passed value unchanged.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>The value.</returns>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture) {
            return value;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture) {
            // Gives null for any input, so no value is converted back to a kind.
            return null;
        }
    }
}
