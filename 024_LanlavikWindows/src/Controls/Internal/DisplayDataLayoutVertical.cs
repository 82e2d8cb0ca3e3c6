/*
 * Stacks the filter, master and slave panes as grid rows, with splitters between them. The filter
 * and slave are expanders taken from the base containers, and the master is a plain container.
 * AfterLoadTemplate finds the rows by lookup, and InitVisual then attaches the expander handlers
 * and syncs collapsed states. Expander events update the rows' Expanded flags and are raised on
 * CurrentDisplayDataControl. The size properties map doubles to row heights, using pixels for the
 * filter and slave and star units for the master.
 */
using System;
using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    public class DisplayDataLayoutVertical : DisplayDataLayoutBase
    {
        #region PROPERTIES declaration

        /// <summary>
        /// Row of the filter expander. Its Expanded flag follows that expander, and its Height
        /// backs FilterSize and FilterResized.
        /// </summary>
        private ExtendedRowDefinition _FilterRow;
        private ExtendedRowDefinition FilterRow
        {
            get { return _FilterRow; }
            set { _FilterRow = value; }
        }
        
        /// <summary>
        /// Row of the slave expander. Its Expanded flag follows that expander, and it becomes star
        /// when the master is hidden.
        /// </summary>
        private ExtendedRowDefinition _SlaveRow;
        private ExtendedRowDefinition SlaveRow
        {
            get { return _SlaveRow; }
            set { _SlaveRow = value; }
        }

        /// <summary>
        /// Row of the master container. It becomes star when the slave is hidden, and its height
        /// backs MasterSize in star units.
        /// </summary>
        private ExtendedRowDefinition _masterRow;

        private ExtendedRowDefinition MasterRow
        {
            get { return _masterRow; }
            set { _masterRow = value; }
        }

        /// <summary>
        /// Splitter row under the filter. It is always toggled together with the filter row.
        /// </summary>
        private ExtendedRowDefinition _filterGridSplitterRow;

        private ExtendedRowDefinition FilterGridSplitterRow
        {
            get { return _filterGridSplitterRow; }
            set { _filterGridSplitterRow = value; }
        }

        /// <summary>
        /// Splitter row next to the slave. It is toggled with the slave row, and with the master
        /// row while the slave container is visible.
        /// </summary>
        private ExtendedRowDefinition _slaveGridSplitterRow;

        private ExtendedRowDefinition SlaveGridSplitterRow
        {
            get { return _slaveGridSplitterRow; }
            set { _slaveGridSplitterRow = value; }
        }

        /// <summary>
        /// Getter-only cast of FilterContainer. It throws InvalidCastException if that container is
        /// not an ExtendedExpander.
        /// </summary>
        private ExtendedExpander FilterExpander
        {
            get { return (ExtendedExpander) FilterContainer; }
        }
        
        /// <summary>
        /// Cast view of SlaveContainer. The setter writes through to the base container.
        /// </summary>
        private ExtendedExpander SlaveExpander
        {
            get { return (ExtendedExpander) SlaveContainer; }
            set { SlaveContainer = value; }
        }

        #endregion

        #region METHODS

        public DisplayDataLayoutVertical()
        {
            // Selects the vertical variant of the layout template.
            XamlTemplate = "VerticalTemplate";
        }

        protected override void BeforeUnloadTemplate()
        {
            // Removes every handler added in InitVisual, so the old expanders stop driving this
            // layout and a later InitVisual does not add duplicates.
            RemoveFilterAndSlaveEvents();
        }

        protected override void AfterUnloadTemplate()
        {
        }

        protected override void BeforeLoadTemplate(DisplayDataControl displayControl)
        {
        }

        protected override void AfterLoadTemplate(DisplayDataControl displayControl)
        {
            // Only rows are looked up here, because both expanders are reached through the base
            // containers. Every member that touches a row relies on this having run first.
            FilterRow = DisplayDataControlUtils.FindFilterRow(displayControl);
            SlaveRow = DisplayDataControlUtils.FindSlaveRow(displayControl);
            MasterRow = DisplayDataControlUtils.FindMasterRow(displayControl);
            FilterGridSplitterRow = DisplayDataControlUtils.FindFilterSplitterRow(displayControl);
            SlaveGridSplitterRow = DisplayDataControlUtils.FindSlaveSplitterRow(displayControl); 
        }

        protected override void InitVisual(DisplayDataControl displayControl)
        {
            if (displayControl == null)
            {
                throw new ArgumentNullException("displayControl");
            }

            // Subscribing twice without an unload in between would run each handler twice.
            AddFilterAndSlaveEvents();

            // An expander that starts closed while its pane is meant to be visible gets the same
            // row flag update and event as a user collapse.
            if (SlaveExpander.IsExpanded == false && displayControl.SlaveVisibility == Visibility.Visible)
            {
                SlaveCollapsed();
            }

            if (FilterExpander.IsExpanded == false && displayControl.FilterVisibility == Visibility.Visible)
            {
                FilterCollapsed();
            }
        }

        /// <summary>
        /// Four handlers per expander: preview and completed, for collapse and expand.
        /// RemoveFilterAndSlaveEvents mirrors this list one for one.
        /// </summary>
        private void AddFilterAndSlaveEvents()
        {
            SlaveExpander.PreviewCollapse+= SlaveExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse+= FilterExpander_PreviewCollapse;
            FilterExpander.Collapsed             += FilterExpander_Collapsed;
            SlaveExpander.Collapsed              += SlaveExpander_Collapsed;
            SlaveExpander.PreviewExpand+= SlaveExpander_PreviewExpand;
            FilterExpander.PreviewExpand+= FilterExpander_PreviewExpand;
            SlaveExpander.Expanded               += SlaveExpander_Expanded;
            FilterExpander.Expanded              += FilterExpander_Expanded;
        }

        private void RemoveFilterAndSlaveEvents()
        {
            SlaveExpander.PreviewCollapse-= SlaveExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse-= FilterExpander_PreviewCollapse;
            FilterExpander.Collapsed             -= FilterExpander_Collapsed;
            SlaveExpander.Collapsed              -= SlaveExpander_Collapsed;
            SlaveExpander.PreviewExpand-= SlaveExpander_PreviewExpand;
            FilterExpander.PreviewExpand-= FilterExpander_PreviewExpand;
            SlaveExpander.Expanded               -= SlaveExpander_Expanded;
            FilterExpander.Expanded              -= FilterExpander_Expanded;
        }


        /// <summary>
        /// The control's Boolean result becomes Handled, passing its listeners' decision back to
        /// the expander.
        /// </summary>
        private void FilterExpander_PreviewExpand(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewFilterExpandEvent();
        }

        private void SlaveExpander_PreviewExpand(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewSlaveExpandEvent();
        }

        private void FilterExpander_PreviewCollapse(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewFilterCollapseEvent();
        }

        private void SlaveExpander_PreviewCollapse(object sender, RoutedEventArgs e)
        {
            e.Handled = CurrentDisplayDataControl.RaisePreviewSlaveCollapseEvent();
        }

        /// <summary>
        /// The row flag is updated before the control raises its event, so listeners see the new
        /// state.
        /// </summary>
        private void FilterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            FilterRow.Expanded = true;
            CurrentDisplayDataControl.RaiseFilterExpandedEvent();
        }

        private void SlaveExpander_Expanded(object sender, RoutedEventArgs e)
        {
            SlaveRow.Expanded = true;
            CurrentDisplayDataControl.RaiseSlaveExpandedEvent();
        }

        protected void SlaveExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            SlaveCollapsed();
        }

        protected void FilterExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            FilterCollapsed();
        }

        /// <summary>
        /// Public so callers can apply the collapsed state without an expander event. The flag is
        /// set before the event is raised.
        /// </summary>
        public void FilterCollapsed()
        {
            FilterRow.Expanded = false;
            CurrentDisplayDataControl.RaiseFilterCollapsedEvent();
        }

        public void SlaveCollapsed()
        {
            SlaveRow.Expanded = false;
            CurrentDisplayDataControl.RaiseSlaveCollapsedEvent();
        }

        /// <summary>
        /// The expander stays open unless the filter row height equals MinHeaderSize exactly.
        /// </summary>
        public override void FilterResized()
        {
            FilterExpander.IsExpanded = FilterRow.Height.Value != MinHeaderSize;
        }

        /// <summary>
        /// The same exact comparison against MinHeaderSize, applied to the slave row.
        /// </summary>
        public override void SlaveResized()
        {
            SlaveExpander.IsExpanded = SlaveRow.Height.Value != MinHeaderSize;
        }

        /// <summary>
        /// Hiding the slave turns a fixed or Auto master row into 1*, so the master fills the
        /// space. Showing the slave leaves the master row as it is.
        /// </summary>
        public override void OnSlaveVisibilityChanged(bool isHidden)
        {
            if (isHidden)
            {
                SlaveRow.Visible = false;
                SlaveGridSplitterRow.Visible = false;

                if (MasterRow.Height.IsStar == false)
                {
                    MasterRow.Height = new GridLength(1, GridUnitType.Star);
                }
            }
            else
            {
                SlaveRow.Visible = true;
                SlaveGridSplitterRow.Visible = true;
            }
        }

        public override void OnFilterVisibilityChanged(bool isHidden)
        {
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

        /// <summary>
        /// With the master hidden, the slave row becomes 1* to take the height, and the slave
        /// splitter is hidden only if the slave container is visible. On show, a star slave row
        /// goes back to Auto rather than to any earlier pixel height.
        /// </summary>
        public override void OnMasterVisibilityChanged(bool isHidden)
        {
            if (isHidden)
            {
                MasterRow.Visible = false;

                if (SlaveContainer.Visibility == Visibility.Visible)
                {
                    SlaveGridSplitterRow.Visible = false;
                }

                if (SlaveRow.Height.IsStar == false)
                {
                    SlaveRow.Height = new GridLength(1, GridUnitType.Star);
                }
            }
            else
            {
                MasterRow.Visible = true;

                if (SlaveContainer.Visibility == Visibility.Visible)
                {
                    SlaveGridSplitterRow.Visible = true;
                }

                if (SlaveRow.Height.IsStar)
                {
                    SlaveRow.Height = GridLength.Auto;
                }
            }
        }

        /// <summary>
        /// All three minimums are row heights on the vertical axis. The filter and slave go through
        /// the expander variant, and the master goes through the container variant.
        /// </summary>
        public override void InitFromContent()
        {
            DisplayDataControlUtils.ConfigureMinHeightForExpander(FilterContainer, CurrentDisplayDataControl.FilterVisibility,FilterRow,MinHeaderSize);
            DisplayDataControlUtils.ConfigureMinHeightForContainer(MasterContainer, CurrentDisplayDataControl.MasterVisibility, MasterRow,MinHeaderSize);
            DisplayDataControlUtils.ConfigureMinHeightForExpander(SlaveContainer, CurrentDisplayDataControl.SlaveVisibility,SlaveRow,MinHeaderSize);
        }


        /// <summary>
        /// Getter gives 0 for Auto or star and the pixel value otherwise. The setter is skipped
        /// while the filter is collapsed, sends NaN or 0 to Auto, and treats other values as
        /// pixels.
        /// </summary>
        public override double FilterSize
        {
            get
            {
                if (FilterRow.Height.IsAuto || FilterRow.Height.IsStar)
                {
                    return 0;
                }
                return FilterRow.Height.Value;
            }
            set
            {
                if (FilterContainer.Visibility != Visibility.Collapsed)
                {
                    if (double.IsNaN(value) || value == 0)
                    {
                        FilterRow.Height = new GridLength(1, GridUnitType.Auto);
                    }
                    else
                    {

                        FilterRow.Height = new GridLength(value, GridUnitType.Pixel);
                    }
                }
            }
        }

        /// <summary>
        /// Star units here: 3 becomes 3*, and NaN or 0 becomes 1*. Because a star height reads back
        /// as 0, MasterSize returns 0 after any set.
        /// </summary>
        public override double MasterSize
        {
            get
            {
                if (MasterRow.Height.IsAuto || MasterRow.Height.IsStar)
                {
                    return 0;
                }
                return MasterRow.Height.Value;
            }
            set
            {
                if (MasterContainer.Visibility != Visibility.Collapsed)
                {
                    if (double.IsNaN(value) || value == 0)
                    {
                        MasterRow.Height = new GridLength(1, GridUnitType.Star);
                    }
                    else
                    {

                        MasterRow.Height = new GridLength(value, GridUnitType.Star);
                    }
                }
            }
        }

        /// <summary>
        /// Pixel semantics, like FilterSize: 200 sets a 200-pixel slave row, NaN or 0 gives Auto,
        /// and nothing changes while the slave container is collapsed.
        /// </summary>
        public override double SlaveSize
        {
            get
            {
                if (SlaveRow.Height.IsAuto || SlaveRow.Height.IsStar)
                {
                    return 0;
                }
                return SlaveRow.Height.Value;
            }
            set
            {
                if (SlaveContainer.Visibility != Visibility.Collapsed)
                {
                    if (double.IsNaN(value) || value == 0)
                    {
                        SlaveRow.Height = new GridLength(1, GridUnitType.Auto);
                    }
                    else
                    {
                        SlaveRow.Height = new GridLength(value, GridUnitType.Pixel);
                    }
                }
            }
        }

        #endregion
    }
}
