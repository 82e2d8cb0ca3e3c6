/*
 * Lays out a DisplayDataControl with the filter pane in a grid row and the master and slave panes
 * side by side in columns, using the template named in the constructor. After a template loads,
 * AfterLoadTemplate looks up the row and column definitions. InitVisual then hooks the filter and
 * master expanders, so that expanding or collapsing one flips the Expanded flag on its row or
 * column and re-raises the event on CurrentDisplayDataControl. BeforeUnloadTemplate detaches those
 * handlers again. Visibility changes hide or show a pane together with its splitter. The size
 * properties convert between plain numbers and GridLength values on the definitions that were
 * found.
 */
namespace Lanlavik.Windows.Controls.Internal
{
    using System;
    using System.Windows;
    
    public class DisplayDataLayoutFilterOnTop : DisplayDataLayoutBase
    {
        #region Fields

        /// <summary>
        /// Row holding the filter pane; its Height backs FilterSize and its Expanded flag follows
        /// the filter expander.
        /// </summary>
        private ExtendedRowDefinition _filterRow;
        /// <summary>
        /// Column holding the slave pane; SlaveSize stores its Width in star units.
        /// </summary>
        private ExtendedColumnDefinition _slaveColumn;
        /// <summary>
        /// Column holding the master pane; its Expanded flag follows the master expander, and
        /// SlaveResized reads its Width.
        /// </summary>
        private ExtendedColumnDefinition _masterColumn;
        /// <summary>
        /// Row of the master pane; it is used only to apply a minimum height in InitFromContent.
        /// </summary>
        private ExtendedRowDefinition _masterRow;
        /// <summary>
        /// Splitter row paired with the filter row; both are shown or hidden together.
        /// </summary>
        private ExtendedRowDefinition _filterGridSplitterRow;
        /// <summary>
        /// Splitter column beside the slave column; it is hidden with the slave, and also with the
        /// master while the slave is visible.
        /// </summary>
        private ExtendedColumnDefinition _slaveGridSplitterColumn;

        #endregion

        #region Properties
        
        public ExtendedRowDefinition FilterRow
        {
            get
            {
                return _filterRow;
            }
            set
            {
                _filterRow = value;
            }
        }

        public ExtendedColumnDefinition SlaveColumn
        {
            get
            {
                return _slaveColumn;
            }
            set
            {
                _slaveColumn = value;
            }
        }

        public ExtendedColumnDefinition MasterColumn
        {
            get
            {
                return _masterColumn;
            }
            set
            {
                _masterColumn = value;
            }
        }

        public ExtendedRowDefinition MasterRow
        {
            get
            {
                return _masterRow;
            }
            set
            {
                _masterRow = value;
            }
        }
        
        private ExtendedRowDefinition FilterGridSplitterRow
        {
            get
            {
                return _filterGridSplitterRow;
            }
            set
            {
                _filterGridSplitterRow = value;
            }
        }

        private ExtendedColumnDefinition SlaveGridSplitterColumn
        {
            get
            {
                return _slaveGridSplitterColumn;
            }
            set
            {
                _slaveGridSplitterColumn = value;
            }
        }

        /// <summary>
        /// Views FilterContainer as an ExtendedExpander; a container of another type makes the cast
        /// throw, so this layout needs an expander for the filter pane.
        /// </summary>
        private ExtendedExpander FilterExpander
        {
            get
            {
                return (ExtendedExpander)FilterContainer;
            }
            set
            {
                FilterContainer = value;
            }
        }

        /// <summary>
        /// Same cast for the master pane, which this layout also requires to be an
        /// ExtendedExpander.
        /// </summary>
        private ExtendedExpander MasterExpander
        {
            get
            {
                return (ExtendedExpander)MasterContainer;
            }
            set
            {
                MasterContainer = value;
            }
        }

        #endregion

        #region Constructors
        
        public DisplayDataLayoutFilterOnTop()
        {
            // Picks the template this layout loads; AfterLoadTemplate takes the rows and columns
            // from that template.
            XamlTemplate = "FilterOnTopTemplate";
        }
        #endregion

        #region Methods
        protected override void BeforeLoadTemplate(DisplayDataControl displayControl)
        {
        }

        protected override void BeforeUnloadTemplate()
        {
            // Detaches the handlers InitVisual attached before the template is unloaded, so the
            // old expanders stop calling into this layout.
            RemoveFilterAndSlaveEvents();
        }

        protected override void AfterUnloadTemplate()
        {
        }

        protected override void AfterLoadTemplate(DisplayDataControl displayControl)
        {
            // Every event handler and size property reads these fields, so they have to be filled
            // before InitVisual attaches handlers or any size is read or written.
            FilterRow = DisplayDataControlUtils.FindFilterRow(displayControl);
            SlaveColumn = DisplayDataControlUtils.FindSlaveColumn(displayControl);
            MasterColumn = DisplayDataControlUtils.FindMasterColumn(displayControl);
            MasterRow = DisplayDataControlUtils.FindMasterRow(displayControl);
            
            // Only the visibility methods use the splitter definitions.
            FilterGridSplitterRow = DisplayDataControlUtils.FindFilterSplitterRow(displayControl);
            SlaveGridSplitterColumn = DisplayDataControlUtils.FindSlaveSplitterColumn(displayControl);
        }

        /// <summary>
        ///     Configure l'affichage de DisplayDataControl.
        /// </summary>
        /// <param name="displayControl">Le DisplayDataControl à configurer.</param>
        protected override void InitVisual(DisplayDataControl displayControl)
        {
            // A null control is rejected before any handler is attached.
            if (null == displayControl)
            {
                throw new ArgumentNullException("displayControl");
            }

            // Attaches the filter and master expander handlers; they stay attached until
            // BeforeUnloadTemplate removes them.
            AddFilterAndSlaveEvents();

            // An expander that was already closed before the handlers existed never reached
            // MasterExpander_Collapsed. So the column's Expanded flag and the collapsed event are
            // applied here. This is skipped when MasterVisibility is anything other than Visible.
            if (!MasterExpander.IsExpanded && displayControl.MasterVisibility == Visibility.Visible)
            {
                MasterCollapsed();
            }

            // Same check for the filter expander and its row.
            if (!FilterExpander.IsExpanded && displayControl.FilterVisibility == Visibility.Visible)
            {
                FilterCollapsed();
            }
        }

        // Ajoute les evenements pour les containers de filtre et de slave.
        private void AddFilterAndSlaveEvents()
        {
            // Collapsed and Expanded update row or column state, while the preview events let the
            // DisplayDataControl's listeners decide how the expander's routed event is marked.
            // Each += has a matching -= in RemoveFilterAndSlaveEvents; calling this twice without
            // removing first would run every handler twice.
            MasterExpander.Collapsed += MasterExpander_Collapsed;
            FilterExpander.Collapsed += FilterExpander_Collapsed;
            MasterExpander.Expanded += MasterExpander_Expanded;
            FilterExpander.Expanded += FilterExpander_Expanded;

            MasterExpander.PreviewCollapse += MasterExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse += FilterExpander_PreviewCollapse;

            MasterExpander.PreviewExpand += MasterExpander_PreviewExpand;
            FilterExpander.PreviewExpand += FilterExpander_PreviewExpand;
        }

        private void RemoveFilterAndSlaveEvents()
        {
            // Removes the same eight handlers added above; the order of the -= lines makes no
            // difference.
            MasterExpander.PreviewCollapse -= MasterExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse -= FilterExpander_PreviewCollapse;
            FilterExpander.Collapsed -= FilterExpander_Collapsed;
            MasterExpander.Collapsed -= MasterExpander_Collapsed;

            MasterExpander.PreviewExpand -= MasterExpander_PreviewExpand;
            FilterExpander.PreviewExpand -= FilterExpander_PreviewExpand;
            MasterExpander.Expanded -= MasterExpander_Expanded;
            FilterExpander.Expanded -= FilterExpander_Expanded;
        }

        #region Events

        private void FilterExpander_PreviewExpand(object sender, RoutedEventArgs e)
        {
            // The bool returned by the control's preview event becomes Handled on the expander's
            // routed event, so listeners on the control decide how it is marked.
            e.Handled = CurrentDisplayDataControl.RaisePreviewFilterExpandEvent();
        }

        private void MasterExpander_PreviewExpand(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewMasterExpandEvent();
        }

        private void FilterExpander_PreviewCollapse(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewFilterCollapseEvent();
        }

        private void MasterExpander_PreviewCollapse(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewMasterCollapseEvent();
        }

        private void FilterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            // The row is marked expanded before FilterExpanded is raised, so listeners already see
            // the updated flag.
            FilterRow.Expanded = true;
            CurrentDisplayDataControl.RaiseFilterExpandedEvent();
        }

        private void MasterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            // Same order for the master: update the column flag first, then raise the event.
            MasterColumn.Expanded = true;
            CurrentDisplayDataControl.RaiseMasterExpandedEvent();
        }

        private void FilterExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            // Goes through the public FilterCollapsed, so this handler and InitVisual share one
            // path.
            FilterCollapsed();
        }

        private void MasterExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            MasterCollapsed();
        }
        #endregion

        /// <summary>
        /// Only sets the row flag and raises the event; it does not close the expander itself.
        /// </summary>
        public void FilterCollapsed()
        {
            FilterRow.Expanded = false;
            CurrentDisplayDataControl.RaiseFilterCollapsedEvent();
        }

        public void MasterCollapsed()
        {
            MasterColumn.Expanded = false;
            CurrentDisplayDataControl.RaiseMasterCollapsedEvent();
        }

        public override void FilterResized()
        {
            // Keeps the expander in step with a splitter drag. A row height equal to MinHeaderSize
            // (for example 24 when MinHeaderSize is 24) closes it, and any other height, such as
            // 25, opens it. Only GridLength.Value is compared, not its unit.
            FilterExpander.IsExpanded = !(FilterRow.Height.Value == MinHeaderSize);
        }

        public override void SlaveResized()
        {
            // Reads the master column's width, not the slave's, and opens or closes the master
            // expander with the same equality test against MinHeaderSize.
            MasterExpander.IsExpanded = !(MasterColumn.Width.Value == MinHeaderSize);
        }

        // Dans cette implémentation on affiche slave dans sa division.
        #region ManageVisibility
        
        public override void OnSlaveVisibilityChanged(bool isHidden)
        {
            // Hiding the slave also hides its splitter column. If the master column has a fixed or
            // Auto width, the master becomes 1* so it takes the freed width. Showing the slave
            // restores visibility only; the master's width stays as it was set.
            if (isHidden)
            {
                SlaveColumn.Visible = false;
                SlaveGridSplitterColumn.Visible = false;
                if (!MasterColumn.Width.IsStar)
                {
                    MasterColumn.Width = new GridLength(1, GridUnitType.Star);
                }
            }
            else
            {
                SlaveColumn.Visible = true;
                SlaveGridSplitterColumn.Visible = true;
            }
        }
        
        // Dans cette implémentation on affiche filter dans sa division.
        public override void OnFilterVisibilityChanged(bool isHidden)
        {
            // The filter row and its splitter row always share one visibility.
            if (isHidden)
            {
                FilterRow.Visible = false;
                FilterGridSplitterRow.Visible = false;
            }
            else
            {
                FilterRow.Visible = true;
                FilterGridSplitterRow.Visible = true;
            }
        }
        
        // Dans cette implémentation on affiche master dans sa division.
        public override void OnMasterVisibilityChanged(bool isHidden)
        {
            if (isHidden)
            {
                MasterColumn.Visible = false;

                // The slave splitter is hidden only while the slave is visible; if the slave is
                // hidden, OnSlaveVisibilityChanged has already hidden its splitter.
                if (SlaveContainer.Visibility == Visibility.Visible)
                {
                    SlaveGridSplitterColumn.Visible = false;
                }
                // The slave column becomes 1* so it fills the space the master left.
                if (!SlaveColumn.Width.IsStar)
                {
                    SlaveColumn.Width = new GridLength(1, GridUnitType.Star);
                }
            }
            else
            {
                MasterColumn.Visible = true;
                
                // The splitter comes back only when the slave is visible, so a hidden slave keeps
                // its splitter hidden. The star width set on hiding is left in place.
                if (SlaveContainer.Visibility == Visibility.Visible)
                {
                    SlaveGridSplitterColumn.Visible = true;
                }
            }
        }
        
        #endregion

        public override void InitFromContent()
        {
            // The filter is configured as an expander against FilterRow's height, and the master
            // row as a plain container. Each call also receives the pane's current visibility and
            // MinHeaderSize.
            DisplayDataControlUtils.ConfigureMinHeightForExpander(
                FilterContainer,
                CurrentDisplayDataControl.FilterVisibility,
                FilterRow, MinHeaderSize
                );
            DisplayDataControlUtils.ConfigureMinHeightForContainer(
                MasterContainer,
                CurrentDisplayDataControl.MasterVisibility,
                MasterRow,
                MinHeaderSize
                );

            // The master column's min width is set from the master container, paired with the
            // master visibility.
            DisplayDataControlUtils.ConfigureMinWidthForExpander(
                MasterContainer,
                CurrentDisplayDataControl.MasterVisibility,
                MasterColumn,
                MinHeaderSize
                );
            // The slave pane is a plain container, so its column width goes through the container
            // variant.
            DisplayDataControlUtils.ConfigureMinWidthForContainer(
                SlaveContainer,
                CurrentDisplayDataControl.SlaveVisibility,
                SlaveColumn,
                MinHeaderSize
                );
        }

        #region size access
        
        public override double FilterSize
        {
            get
            {
                // Auto and star heights have no pixel value to report, so they read as 0; a pixel
                // height returns its number.
                if (FilterRow.Height.IsAuto || FilterRow.Height.IsStar)
                {
                    return 0;
                }

                return FilterRow.Height.Value;
            }
            set
            {
                // A Hidden container keeps its size unchanged; Visible and Collapsed both accept
                // the new height.
                if (FilterContainer.Visibility != Visibility.Hidden)
                {

                    // NaN or 0 becomes a 1-pixel row, so a pixel height is always stored:
                    // FilterSize = 0 reads back 1, and FilterSize = 180 reads back 180.
                    if (Double.IsNaN(value) || value == 0)
                    {
                        FilterRow.Height = new GridLength(1, GridUnitType.Pixel);
                    }
                    else
                    {
                        FilterRow.Height = new GridLength(value, GridUnitType.Pixel);
                    }
                }
            }
        }

        public override double MasterSize
        {
            get
            {
                if (MasterColumn.Width.IsAuto || MasterColumn.Width.IsStar)
                {
                    return 0;
                }

                return MasterColumn.Width.Value;
            }
            set
            {
                if (MasterContainer.Visibility != Visibility.Hidden)
                {
                    // Same rule as FilterSize, applied to the column width: NaN or 0 stores 1
                    // pixel.
                    if (Double.IsNaN(value) || value == 0)
                    {
                        MasterColumn.Width = new GridLength(1, GridUnitType.Pixel);
                    }
                    else
                    {
                        MasterColumn.Width = new GridLength(value, GridUnitType.Pixel);
                    }
                }
            }
        }

        public override double SlaveSize
        {
            get
            {
                if (SlaveColumn.Width.IsAuto || SlaveColumn.Width.IsStar)
                {
                    return 0;
                }

                return SlaveColumn.Width.Value;
            }
            set
            {
                // The slave width is stored in star units, so the value is a proportion rather
                // than pixels. For example, SlaveSize = 2 stores 2*, and because the getter
                // returns 0 for star widths, it then reads back 0.
                if (SlaveContainer.Visibility != Visibility.Hidden)
                {
                    if (Double.IsNaN(value) || value == 0)
                    {
                        SlaveColumn.Width = new GridLength(1, GridUnitType.Star);
                    }
                    else
                    {
                        SlaveColumn.Width = new GridLength(value, GridUnitType.Star);
                    }
                }
            }
        }

        #endregion
        
        #endregion
    }
}
