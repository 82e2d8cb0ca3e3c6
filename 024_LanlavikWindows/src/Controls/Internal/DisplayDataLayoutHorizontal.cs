/*
 * Lays out a DisplayDataControl with the filter, master and slave panes in side-by-side grid
 * columns, using the template named in the constructor; two layouts derive from it and change only
 * that name. AfterLoadTemplate finds the columns and splitter columns, InitVisual hooks the filter
 * and slave expanders, and BeforeUnloadTemplate unhooks them. Expanding or collapsing either
 * expander sets its column's Expanded flag and re-raises the matching event on
 * CurrentDisplayDataControl, while a splitter resize opens or closes the expander. The master pane
 * is a plain container whose width is kept in star units; the filter and slave widths are kept in
 * pixels.
 */
namespace Lanlavik.Windows.Controls.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class DisplayDataLayoutHorizontal : DisplayDataLayoutBase
    {
        #region Fields

        /// <summary>
        /// Column of the filter pane; its Width backs FilterSize and decides whether the filter
        /// expander is open.
        /// </summary>
        private ExtendedColumnDefinition _filterColumn;
        /// <summary>
        /// Column of the slave pane; SlaveSize keeps it in pixels, and it switches between star and
        /// Auto when the master is hidden or shown.
        /// </summary>
        private ExtendedColumnDefinition _slaveColumn;
        /// <summary>
        /// Column of the master pane; MasterSize stores its Width in star units.
        /// </summary>
        private ExtendedColumnDefinition _masterColumn;
        /// <summary>
        /// Splitter column that shares visibility with the filter column.
        /// </summary>
        private ExtendedColumnDefinition _filterGridSplitterColumn;
        /// <summary>
        /// Splitter column next to the slave; it is hidden with the slave, and with the master
        /// while the slave is visible.
        /// </summary>
        private ExtendedColumnDefinition _slaveGridSplitterColumn;

        #endregion

        #region Properties

        private ExtendedColumnDefinition FilterColumn
        {
            get
            {
                return _filterColumn;
            }
            set
            {
                _filterColumn = value;
            }
        }

        private ExtendedColumnDefinition SlaveColumn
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

        private ExtendedColumnDefinition MasterColumn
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

        private ExtendedColumnDefinition FilterGridSplitterColumn
        {
            get
            {
                return _filterGridSplitterColumn;
            }
            set
            {
                _filterGridSplitterColumn = value;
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
        /// throw.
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
        /// The slave pane must be an ExtendedExpander here too, unlike the master, which is used
        /// only as a plain container.
        /// </summary>
        private ExtendedExpander SlaveExpander
        {
            get
            {
                return (ExtendedExpander)SlaveContainer;
            }
            set
            {
                SlaveContainer = value;
            }
        }

        #endregion

        #region Constructors

        public DisplayDataLayoutHorizontal()
        {
            // Derived layouts overwrite this name in their own constructors, which run after this
            // one.
            XamlTemplate = "HorizontalTemplate";
        }

        #endregion

        protected override void BeforeUnloadTemplate()
        {
            // Detaches the handlers that InitVisual attached before the template is unloaded.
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
            // These lookups fill the fields that every handler and size property reads, so they
            // have to run before InitVisual.
            FilterColumn = DisplayDataControlUtils.FindFilterColumn(displayControl);
            SlaveColumn = DisplayDataControlUtils.FindSlaveColumn(displayControl);
            MasterColumn = DisplayDataControlUtils.FindMasterColumn(displayControl);

            FilterGridSplitterColumn = DisplayDataControlUtils.FindFilterSplitterColumn(displayControl);
            SlaveGridSplitterColumn = DisplayDataControlUtils.FindSlaveSplitterColumn(displayControl);
        }

        /// <summary>
        ///     Configure l'affichage de DisplayDataControl.
        /// </summary>
        /// <param name="displayControl">Le DisplayDataControl à configurer.</param>
        protected override void InitVisual(DisplayDataControl displayControl)
        {
            if (null == displayControl)
            {
                throw new ArgumentNullException("displayControl");
            }

            // Attaches the filter and slave expander handlers; they stay until
            // BeforeUnloadTemplate.
            AddFilterAndSlaveEvents();

            // A slave expander that was already closed when the handlers were attached never
            // reached OnSlaveExpanderCollapsed. So its column flag and collapsed event are applied
            // here, but only while the slave pane is Visible.
            if (!SlaveExpander.IsExpanded && displayControl.SlaveVisibility == Visibility.Visible)
            {
                SlaveCollapsed();
            }

            // Same check for the filter expander and its column.
            if (!FilterExpander.IsExpanded && displayControl.FilterVisibility == Visibility.Visible)
            {
                FilterCollapsed();
            }
        }

        // Ajoute les evenements pour les containers de filtre et de slave.
        private void AddFilterAndSlaveEvents()
        {
            // The Collapsed handlers are the protected OnXxx methods and the rest are private.
            // Every subscription here has a matching removal in RemoveFilterAndSlaveEvents.
            SlaveExpander.PreviewCollapse += SlaveExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse += FilterExpander_PreviewCollapse;
            FilterExpander.Collapsed += OnFilterExpanderCollapsed;
            SlaveExpander.Collapsed += OnSlaveExpanderCollapsed;

            SlaveExpander.PreviewExpand += SlaveExpander_PreviewExpand;
            FilterExpander.PreviewExpand += FilterExpander_PreviewExpand;
            SlaveExpander.Expanded += SlaveExpander_Expanded;
            FilterExpander.Expanded += FilterExpander_Expanded;
        }

        private void RemoveFilterAndSlaveEvents()
        {
            // Every handler added above has to be removed here, or an expander from the unloaded
            // template keeps calling this layout.
            SlaveExpander.PreviewCollapse -= SlaveExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse -= FilterExpander_PreviewCollapse;
            FilterExpander.Collapsed -= OnFilterExpanderCollapsed;
            SlaveExpander.Collapsed -= OnSlaveExpanderCollapsed;

            SlaveExpander.PreviewExpand -= SlaveExpander_PreviewExpand;
            FilterExpander.PreviewExpand -= FilterExpander_PreviewExpand;
            SlaveExpander.Expanded -= SlaveExpander_Expanded;
            FilterExpander.Expanded -= FilterExpander_Expanded;
        }

        #region Events

        private void FilterExpander_PreviewExpand(object sender, RoutedEventArgs e)
        {
            // Handled takes the bool the control's preview event returns, so the control's
            // listeners decide how the routed event is marked.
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

        private void FilterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            // The column flag is set before the control's event is raised, so listeners read the
            // updated state.
            FilterColumn.Expanded = true;
            CurrentDisplayDataControl.RaiseFilterExpandedEvent();
        }

        private void SlaveExpander_Expanded(object sender, RoutedEventArgs e)
        {
            SlaveColumn.Expanded = true;
            CurrentDisplayDataControl.RaiseSlaveExpandedEvent();
        }

        #endregion

        /// <summary>
        /// Shared by the Collapsed handler and InitVisual; it updates the column and raises the
        /// event but leaves the expander as it is.
        /// </summary>
        public void FilterCollapsed()
        {
            FilterColumn.Expanded = false;
            CurrentDisplayDataControl.RaiseFilterCollapsedEvent();
        }

        public void SlaveCollapsed()
        {
            SlaveColumn.Expanded = false;
            CurrentDisplayDataControl.RaiseSlaveCollapsedEvent();
        }

        public override void FilterResized()
        {
            // Syncs the expander with a splitter drag: a column width equal to MinHeaderSize
            // closes it, and any other width opens it. Only GridLength.Value is compared, not its
            // unit.
            FilterExpander.IsExpanded = !(FilterColumn.Width.Value == MinHeaderSize);
        }

        public override void SlaveResized()
        {
            // Same equality test, applied to the slave column and the slave expander.
            SlaveExpander.IsExpanded = !(SlaveColumn.Width.Value == MinHeaderSize);
        }

        #region Events

        protected void OnSlaveExpanderCollapsed(object sender, RoutedEventArgs e)
        {
            // Only forwards to SlaveCollapsed, so a collapse from the user and the InitVisual
            // correction follow the same steps.
            SlaveCollapsed();
        }

        protected void OnFilterExpanderCollapsed(object sender, RoutedEventArgs e)
        {
            FilterCollapsed();
        }

        #endregion

        #region ManageVisibility

        public override void OnSlaveVisibilityChanged(bool isHidden)
        {
            // Hiding the slave also hides its splitter. A fixed or Auto master width becomes 1* so
            // the master takes the freed width; showing the slave does not undo this.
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

        public override void OnFilterVisibilityChanged(bool isHidden)
        {
            // The filter column and its splitter column always share one visibility.
            if (isHidden)
            {
                FilterColumn.Visible = false;
                FilterGridSplitterColumn.Visible = false;
            }
            else
            {
                FilterColumn.Visible = true;
                FilterGridSplitterColumn.Visible = true;
            }
        }

        public override void OnMasterVisibilityChanged(bool isHidden)
        {
            if (isHidden)
            {
                MasterColumn.Visible = false;

                // The slave splitter is hidden only while the slave is visible; a hidden slave's
                // splitter is already hidden by OnSlaveVisibilityChanged.
                if (SlaveContainer.Visibility == Visibility.Visible)
                {
                    SlaveGridSplitterColumn.Visible = false;
                }

                // The slave column becomes 1* so it fills the width the master left.
                if (!SlaveColumn.Width.IsStar)
                {
                    SlaveColumn.Width = new GridLength(1, GridUnitType.Star);
                }
            }
            else
            {
                MasterColumn.Visible = true;

                // The splitter returns only when the slave is visible, so a hidden slave keeps its
                // splitter hidden.
                if (SlaveContainer.Visibility == Visibility.Visible)
                {
                    SlaveGridSplitterColumn.Visible = true;
                }

                // A star slave width, such as the 1* set when the master was hidden, goes back to
                // Auto so the slave column sizes to its content again.
                if (SlaveColumn.Width.IsStar)
                {
                    SlaveColumn.Width = GridLength.Auto;
                }
            }
        }

        #endregion

        public override void InitFromContent()
        {
            // The filter and slave are configured as expanders and the master as a plain
            // container. Each is set against its column width with the pane's current visibility
            // and MinHeaderSize.
            DisplayDataControlUtils.ConfigureMinWidthForExpander(
                FilterContainer,
                CurrentDisplayDataControl.FilterVisibility,
                FilterColumn, MinHeaderSize
                );

            DisplayDataControlUtils.ConfigureMinWidthForContainer(
                MasterContainer,
                CurrentDisplayDataControl.MasterVisibility,
                MasterColumn,
                MinHeaderSize
                );

            DisplayDataControlUtils.ConfigureMinWidthForExpander(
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
                // Auto and star widths have no pixel value and read as 0.
                if (FilterColumn.Width.IsAuto || FilterColumn.Width.IsStar)
                {
                    return 0;
                }

                return FilterColumn.Width.Value;
            }
            set
            {
                // A Hidden filter keeps its width; Visible and Collapsed accept the change.
                if (FilterContainer.Visibility != Visibility.Hidden)
                {
                    // NaN or 0 stores a 1-pixel column, so FilterSize = 0 reads back 1 and
                    // FilterSize = 200 reads back 200.
                    if (Double.IsNaN(value) || value == 0)
                    {
                        FilterColumn.Width = new GridLength(1, GridUnitType.Pixel);
                    }
                    else
                    {
                        FilterColumn.Width = new GridLength(value, GridUnitType.Pixel);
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
                    // The master width is a star proportion: MasterSize = 3 stores 3*, NaN or 0
                    // stores 1*, and the getter reports 0 for either.
                    if (Double.IsNaN(value) || value == 0)
                    {
                        MasterColumn.Width = new GridLength(1, GridUnitType.Star);
                    }
                    else
                    {
                        MasterColumn.Width = new GridLength(value, GridUnitType.Star);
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
                if (SlaveContainer.Visibility != Visibility.Hidden)
                {
                    // Same pixel rule as FilterSize: NaN or 0 gives 1 pixel, and any other value
                    // is stored as pixels.
                    if (Double.IsNaN(value) || value == 0)
                    {
                        SlaveColumn.Width = new GridLength(1, GridUnitType.Pixel);
                    }
                    else
                    {
                        SlaveColumn.Width = new GridLength(value, GridUnitType.Pixel);
                    }
                }
            }
        }


        #endregion
    }
}
