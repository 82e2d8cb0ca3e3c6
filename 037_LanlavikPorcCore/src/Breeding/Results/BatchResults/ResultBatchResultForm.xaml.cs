using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    /// <summary>
    /// Interaction logic for ResultBatchResultForm.xaml
    /// </summary>
    public partial class ResultBatchResultForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region "Properties"
        #region Module
        /// <summary>Instance of the module being displayed.</summary>
        /// <value>The <see cref="ResultBatchResultModule"/> object set to the module.</value>
        /// <returns>The <see cref="ResultBatchResultModule"/> object retrieved from the module.</returns>
        /// <seealso cref="InitializeComponent"/>
        public new ResultBatchResultModule Module
        {
            // Returns null until the first parameter change creates the module.
            get { return (ResultBatchResultModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }
        #endregion
        #endregion

        #region "Constructors"
        #region InitializeModule
        /// <summary>Initializes the module.</summary>
        /// <remarks>
        /// The module will be initialized with default options. The aspect of the module may be changed with options, see <see cref="InitializeModule(UIModuleOption[])"/>.
        /// </remarks>
        /// <seealso cref="InitializeModule(UIModuleOption[])"/>
        /// <seealso cref="InitializeComponent"/>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultBatchResultModule>();
        }
        /// <summary>Initializes the module.</summary>
        /// <param name="options">Options for instantiation of the module.</param>
        /// <remarks>
        /// Refer to <see cref="ResultBatchResultModule"/> for the description of supported options.
        /// </remarks>
        /// <seealso cref="InitializeModule()"/>
        /// <seealso cref="InitializeComponent"/>
        private void InitializeModule(params UIModuleOption[] options)
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultBatchResultModule>(options);
        }
        #endregion
        #endregion

        #region "Public functions"
        #region IsScrollableDefault
        /// <inheritdocs/>
        public override bool IsScrollableDefault
        {
            // Returns false so the form does not scroll as a whole; the tab content handles its
            // own scrolling.
            get { return false; }
        } // End Of IsScrollableDefault
        #endregion
        #endregion

        #region "Constructors"
        #region InitializeComponent
        /// <summary>Constructs a new instance.</summary>
        public ResultBatchResultForm()
        {
            this.InitializeComponent();
            this.PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.ResultBatchResultForm_PrepareParamChanged);
        }
        private void ResultBatchResultForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // The module is created lazily on the first parameter change, not in the constructor,
            // so the first parameter can decide whether it loads with a filter.
            if (this.Module == null)
            {
                if (e.Param != null && e.Param is FilterBatchResult)
                {
                    // The LoadWithFilter option is passed at creation, before the filter is set
                    // and applied, because the filter module is reached through the module just
                    // created.
                    this.InitializeModule(Lanlavik.Porc.Core.Common.Modules.POModuleOptions.LoadWithFilter);
                    this.Module.FilterModule.SetDefaultFilter(e.Param as FilterBatchResult);
                    this.Module.ApplyFilter(e.Param as FilterBatchResult);
                }
                else
                {
                    this.InitializeModule();
                }
                // Subscribed only when the module is first created, so later parameter changes
                // never attach the handler twice.
                this.xTabControl.SelectionChanged += this.xTabControl_SelectionChanged;
            }
            else
            {
                if (e.Param != null && e.Param is FilterBatchResult)
                {
                    // Guarded so repeated filtered parameters do not add the option more than
                    // once.
                    if (!this.Module.Options.Contains(POModuleOptions.LoadWithFilter))
                        this.Module.AddOption(POModuleOptions.LoadWithFilter);
                    this.Module.FilterModule.SetDefaultFilter(e.Param as FilterBatchResult);
                    this.Module.ApplyFilter(e.Param as FilterBatchResult);
                }
                else if (this.Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    this.Module.RemoveOption(POModuleOptions.LoadWithFilter);
            }

        } // End Of ResultBatchResultForm_PrepareParamChanged
        #endregion
        #endregion

        #region "Event handlers"
        #region xTabControl_SelectionChanged
#pragma warning disable IDE1006 // Naming Styles
        private void xTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            // The name must match an x:Name of a tab item in the XAML; renaming a tab without
            // updating these cases leaves the report context unchanged. Tabs with any other name
            // are ignored.
            ExtendedTabItem target = ((ExtendedTabControl)e.Source).SelectedItem as ExtendedTabItem;
            if (target != null && target.Name != null)
            {
                string tabItemName = target.Name;
                switch (tabItemName)
                {
                    case "xLitterDetailTabItem":
                        // The detail tab prints through the grid itself, so the printout follows
                        // its current columns and rows.
                        this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BatchResults, xGridBatchResults, ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.FormTitle"));
                        break;
                    case "xBatchSummaryTabItem":
                        // The summary tab uses a fixed report layout, with no control passed.
                        this.Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.BatchResultsTreeview, ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.FormTitle"));
                        break;
                }
            }
        } // End Of xTabControl_SelectionChanged
        #endregion
        #endregion

        /// <summary>Pastes the batch results grid into Excel.</summary>
        public void SaveToExcelExecute()
        {
            // Export always uses the detail grid, whichever tab is active.
            OfficeHelper.PasteInExcelExecute(this.Module, xGridBatchResults);
        } // End SaveToExcelExecute

        #region Extended TreeView Events
        #region ExtendedTreeView_MouseWheel
        /// <summary>
        /// Handles the ExtendedTreeView.PreviewMouseWheel event.
        /// </summary>
        /// <param name="sender">Instance of the <see cref="ExtendedTreeView"/> control.</param>
        /// <param name="e">Arguments that describe the event.</param>
        /// <remarks>This event is a <u>tunneling</u> event.</remarks>
        private void ExtendedTreeView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only reacts to an ExtendedTreeView whose event is still unhandled; the parent is
            // assumed to be a UIElement.
            if (sender is ExtendedTreeView && !e.Handled)
            {
                e.Handled = true;
                // Re-raise the wheel as a bubbling MouseWheel on the parent, so the enclosing
                // scroller scrolls instead of the tree view swallowing it. The original event is
                // marked handled first so this handler and the tree view do not process it again.
                MouseWheelEventArgs ev = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                ev.RoutedEvent = Control.MouseWheelEvent;
                ev.Source = sender;
                (((Control)sender).Parent as UIElement).RaiseEvent(ev);
            }
        } // End Of ExtendedTreeView_MouseWheel
        #endregion
        #endregion
    }
}
