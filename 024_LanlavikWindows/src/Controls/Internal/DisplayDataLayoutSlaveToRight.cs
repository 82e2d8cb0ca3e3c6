/*
 * Arranges a data display as a filter row above a master column, with the slave column to the
 * right. The master and filter panes sit in expanders. AfterLoadTemplate looks up the grid rows,
 * grid columns and master expander, and InitVisual then dereferences them, so it depends on that
 * lookup having run first. InitVisual attaches the expander handlers, and BeforeUnloadTemplate
 * detaches the same set. Expander events are forwarded to CurrentDisplayDataControl and mirrored
 * in the Expanded flags of the matching row and column. The size properties convert between plain
 * doubles and grid lengths.
 */
using System;
using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    public class DisplayDataLayoutSlaveToRight : DisplayDataLayoutBase
    {
        #region PROPERTIES declaration

        /// <summary>
        /// Grid row of the filter expander. Its Expanded flag follows that expander, and its Height
        /// backs FilterSize and decides FilterResized.
        /// </summary>
        private ExtendedRowDefinition _filterRow;

        public ExtendedRowDefinition FilterRow
        {
            get { return _filterRow; }
            set { _filterRow = value; }
        }

        /// <summary>
        /// Column to the right that holds the slave. OnSlaveVisibilityChanged hides it together
        /// with its splitter column, and its width backs SlaveSize.
        /// </summary>
        private ExtendedColumnDefinition _slaveColumn;

        public ExtendedColumnDefinition SlaveColumn
        {
            get { return _slaveColumn; }
            set { _slaveColumn = value; }
        }

        /// <summary>
        /// Column of the master expander. Its Expanded flag follows that expander, and its width
        /// backs MasterSize and is checked against MinHeaderSize in SlaveResized.
        /// </summary>
        private ExtendedColumnDefinition _masterColumn;

        public ExtendedColumnDefinition MasterColumn
        {
            get { return _masterColumn; }
            set { _masterColumn = value; }
        }

        /// <summary>
        /// Row that OnMasterVisibilityChanged shows or hides. InitFromContent also gives it the
        /// master container's minimum height.
        /// </summary>
        private ExtendedRowDefinition _masterRow;

        public ExtendedRowDefinition MasterRow
        {
            get { return _masterRow; }
            set { _masterRow = value; }
        }

        /// <summary>
        /// Splitter row below the filter. It is toggled with the filter row, and also when the
        /// master row is hidden or shown while the filter container is visible.
        /// </summary>
        private ExtendedRowDefinition _filterGridSplitterRow;

        private ExtendedRowDefinition FilterGridSplitterRow
        {
            get { return _filterGridSplitterRow; }
            set { _filterGridSplitterRow = value; }
        }

        /// <summary>
        /// Splitter column beside the slave column. It is hidden and shown only together with that
        /// column.
        /// </summary>
        private ExtendedColumnDefinition _slaveGridSplitterColumn;

        private ExtendedColumnDefinition SlaveGridSplitterColumn
        {
            get { return _slaveGridSplitterColumn; }
            set { _slaveGridSplitterColumn = value; }
        }

        /// <summary>
        /// Typed view of the base FilterContainer. The explicit cast throws InvalidCastException if
        /// the template put a different element there, and the setter writes straight into
        /// FilterContainer.
        /// </summary>
        private ExtendedExpander FilterExpander
        {
            get { return (ExtendedExpander) FilterContainer; }
            set { FilterContainer = value; }
        }

        /// <summary>
        /// Set in AfterLoadTemplate by template part name. It is null when that part is absent or
        /// is not an ExtendedExpander, which IsMasterExpandable tests for.
        /// </summary>
        private ExtendedExpander MasterExpander { get; set; }

        #endregion

        #region METHODS

        public DisplayDataLayoutSlaveToRight()
        {
            // Each layout names its own template; this name selects the slave-to-right variant.
            XamlTemplate = "SlaveToRightTemplate";
        }

        protected override void BeforeLoadTemplate(DisplayDataControl displayControl)
        {
        }

        protected override void BeforeUnloadTemplate()
        {
            // Unhooks every handler added by AddFilterAndSlaveEvents. The old template's expanders
            // then stop calling into this layout, and a later InitVisual cannot stack duplicate
            // subscriptions.
            RemoveFilterAndSlaveEvents();
        }

        protected override void AfterUnloadTemplate()
        {
        }

        protected override void AfterLoadTemplate(DisplayDataControl displayControl)
        {
            // Every grid part used by the other members comes from these lookups, so nothing that
            // touches them should run before this method.
            FilterRow = DisplayDataControlUtils.FindFilterRow(displayControl);
            SlaveColumn = DisplayDataControlUtils.FindSlaveColumn(displayControl);
            MasterRow = DisplayDataControlUtils.FindMasterRow(displayControl);
            MasterColumn = DisplayDataControlUtils.FindMasterColumn(displayControl);
            FilterGridSplitterRow = DisplayDataControlUtils.FindFilterSplitterRow(displayControl);
            SlaveGridSplitterColumn = DisplayDataControlUtils.FindSlaveSplitterColumn(displayControl);
            // FindName needs the templated control as the second argument. The as-cast turns a
            // wrong type into null instead of an exception.
            MasterExpander = displayControl.Template.FindName("PART_Master_Expander", displayControl) as ExtendedExpander;
        }

        protected override void InitVisual(DisplayDataControl displayControl)
        {
            if (displayControl == null)
            {
                throw new ArgumentNullException("displayControl");
            }

            // Handlers are attached before the state sync below. Calling InitVisual twice without
            // an unload in between would subscribe each handler twice, because += adds a second
            // delegate.
            AddFilterAndSlaveEvents();

            // When the template starts with the master expander closed but the master is meant to
            // be visible, the column flag and the control's listeners are brought into line by
            // running the same path as a user collapse.
            if (MasterExpander.IsExpanded == false && displayControl.MasterVisibility == Visibility.Visible)
            {
                MasterCollapsed();
            }

            if (FilterExpander.IsExpanded == false && displayControl.FilterVisibility == Visibility.Visible)
            {
                FilterCollapsed();
            }
        }

        /// <summary>
        /// Eight subscriptions, four per expander: preview and completed, for both collapse and
        /// expand. RemoveFilterAndSlaveEvents must remove exactly the same set.
        /// </summary>
        private void AddFilterAndSlaveEvents()
        {
            MasterExpander.Collapsed             += MasterExpander_Collapsed;
            FilterExpander.Collapsed             += FilterExpander_Collapsed;
            MasterExpander.Expanded              += MasterExpander_Expanded;
            FilterExpander.Expanded              += FilterExpander_Expanded;
            MasterExpander.PreviewCollapse+= MasterExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse+= FilterExpander_PreviewCollapse;
            MasterExpander.PreviewExpand+= MasterExpander_PreviewExpand;
            FilterExpander.PreviewExpand+= FilterExpander_PreviewExpand;
        }

        private void RemoveFilterAndSlaveEvents()
        {
            MasterExpander.PreviewCollapse-= MasterExpander_PreviewCollapse;
            FilterExpander.PreviewCollapse-= FilterExpander_PreviewCollapse;
            FilterExpander.Collapsed             -= FilterExpander_Collapsed;
            MasterExpander.Collapsed             -= MasterExpander_Collapsed;
            MasterExpander.PreviewExpand-= MasterExpander_PreviewExpand;
            FilterExpander.PreviewExpand-= FilterExpander_PreviewExpand;
            MasterExpander.Expanded              -= MasterExpander_Expanded;
            FilterExpander.Expanded              -= FilterExpander_Expanded;
        }

        /// <summary>
        /// The Boolean returned by the control is copied into Handled, so the decision of the
        /// control's listeners travels back to the expander that raised the preview.
        /// </summary>
        private void FilterExpander_PreviewExpand(object sender, RoutedEventArgs e)
        {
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

        /// <summary>
        /// The row flag is set before the event is raised, so handlers of the control already see
        /// the filter row marked expanded.
        /// </summary>
        private void FilterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            FilterRow.Expanded = true;
            CurrentDisplayDataControl.RaiseFilterExpandedEvent();
        }

        private void MasterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            MasterColumn.Expanded = true;
            CurrentDisplayDataControl.RaiseMasterExpandedEvent();
        }

        /// <summary>
        /// Public so that InitVisual and outside callers can apply the collapsed state without an
        /// expander event. The flag is again set before raising the event.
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

        /// <summary>
        /// The expander is open unless the row height equals MinHeaderSize exactly. For example,
        /// with MinHeaderSize 24, dragging the row to 24 closes it and 25 reopens it. An Auto or
        /// star row has Value 1, so it stays open unless MinHeaderSize is 1.
        /// </summary>
        public override void FilterResized()
        {
            FilterExpander.IsExpanded = FilterRow.Height.Value != MinHeaderSize;
        }

        /// <summary>
        /// The slave splitter changes the width of the master column, so a slave resize updates the
        /// master expander. With the same rule as FilterResized, a width equal to MinHeaderSize
        /// collapses it.
        /// </summary>
        public override void SlaveResized()
        {
            MasterExpander.IsExpanded = MasterColumn.Width.Value != MinHeaderSize;
        }

        private void FilterExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            FilterCollapsed();
        }

        private void MasterExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            MasterCollapsed();
        }

        /// <summary>
        /// On hide, a master column with a fixed or Auto width becomes 1*, so it takes the freed
        /// width. Showing the slave again does not restore the earlier master width.
        /// </summary>
        public override void OnSlaveVisibilityChanged(bool isHidden)
        {
            if (isHidden)
            {
                SlaveColumn.Visible = false;
                SlaveGridSplitterColumn.Visible = false;

                if (MasterColumn.Width.IsStar == false)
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

        /// <summary>
        /// The filter row and its splitter always change visibility together.
        /// </summary>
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
        /// With the master hidden, the filter row becomes star so it fills the height. For example,
        /// a 120-pixel filter row becomes 1*, and on show a star row goes back to Auto rather than
        /// 120. The splitter row is toggled only while the filter container is visible.
        /// </summary>
        public override void OnMasterVisibilityChanged(bool isHidden)
        {
            if (isHidden)
            {
                MasterRow.Visible = false;

                if (FilterContainer.Visibility == Visibility.Visible)
                {
                    FilterGridSplitterRow.Visible = false;
                }

                if (FilterRow.Height.IsStar == false)
                {
                    FilterRow.Height = new GridLength(1, GridUnitType.Star);
                }
            }
            else
            {
                MasterRow.Visible = true;

                if (FilterContainer.Visibility == Visibility.Visible)
                {
                    FilterGridSplitterRow.Visible = true;
                }

                if (FilterRow.Height.IsStar)
                {
                    FilterRow.Height = GridLength.Auto;
                }
            }
        }

        /// <summary>
        /// Applies MinHeaderSize to each pane on its own axis. The filter gets a minimum row
        /// height, the master gets both a minimum row height and a minimum column width, and the
        /// slave gets a minimum column width. Each call is passed the pane's current visibility.
        /// </summary>
        public override void InitFromContent()
        {
            DisplayDataControlUtils.ConfigureMinHeightForExpander(FilterContainer, CurrentDisplayDataControl.FilterVisibility,FilterRow,MinHeaderSize);
            DisplayDataControlUtils.ConfigureMinHeightForContainer(MasterContainer, CurrentDisplayDataControl.MasterVisibility, MasterRow,MinHeaderSize);
            DisplayDataControlUtils.ConfigureMinWidthForExpander(MasterContainer, CurrentDisplayDataControl.MasterVisibility,MasterColumn,MinHeaderSize);
            DisplayDataControlUtils.ConfigureMinWidthForContainer(SlaveContainer, CurrentDisplayDataControl.SlaveVisibility, SlaveColumn,MinHeaderSize);
        }

        /// <summary>
        /// Getter returns 0 for Auto or star heights and the pixel value otherwise. The setter does
        /// nothing while the filter container is collapsed, maps NaN or 0 to Auto, and treats any
        /// other value as pixels, so setting 150 reads back as 150.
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
        /// Same conversion as FilterSize, applied to the master column width. The setter runs when
        /// either the filter container or the master container is not collapsed.
        /// </summary>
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
                if (FilterContainer.Visibility != Visibility.Collapsed || MasterContainer.Visibility != Visibility.Collapsed)
                {
                    if (double.IsNaN(value) || value == 0)
                    {
                        MasterColumn.Width = new GridLength(1, GridUnitType.Auto);
                    }
                    else
                    {
                        MasterColumn.Width = new GridLength(value, GridUnitType.Pixel);
                    }
                }
            }
        }

        /// <summary>
        /// The setter writes star units, so a value is a proportion: 2 gives 2*, and NaN or 0 gives
        /// 1*. Because the getter returns 0 for any star width, a value set here reads back as 0.
        /// </summary>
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
                if (SlaveContainer.Visibility != Visibility.Collapsed)
                {
                    if (double.IsNaN(value) || value == 0)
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

        /// <summary>
        /// The test uses an exact runtime type, so a subclass of ExtendedExpander returns false,
        /// just as a missing expander does.
        /// </summary>
        public override Boolean IsMasterExpandable()
        {
            return MasterExpander != null && MasterExpander.GetType() == typeof(ExtendedExpander);
        }

        #endregion
    }
}
