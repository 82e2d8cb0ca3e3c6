/*
 * Builds the header of an ExtendedDataGrid as a vertical StackPanel with one control per summary
 * line and assigns it to the owner's HeaderContent. ReinitializeSection rebuilds the panel from
 * SummaryLines and sets IsInitialized. After that, NotifySummaryLineAdded and
 * NotifySummaryLineRemoving update the panel line by line, and Detach clears it. Each line
 * control's width is bound to the scroll viewer, the scroll host and every column through the
 * synchronization converter.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Description d'un entête de l'ExtendedDataGrid.
    /// </summary>
    public class ExtendedDataGridHeaderDescription : ExtendedDataGridInformationSectionDescription
    {
        /// <summary>
        /// Created on the first rebuild, reused with its children cleared on later ones, and set to
        /// null by Detach.
        /// </summary>
        private StackPanel _internalStackPanel;

        /// <summary>
        /// Entry point when the DataContext changes; the result is ignored.
        /// </summary>
        internal void ReinitializeSectionForDataContext()
        {
            ReinitializeSection();
        }

        protected override bool ReinitializeSection()
        {
            // When the base class refuses, nothing in the panel or in HeaderContent changes.
            if (!base.ReinitializeSection())
                return false;
            if (this._internalStackPanel == null)
            {
                this._internalStackPanel = new StackPanel();
                this._internalStackPanel.Orientation = Orientation.Vertical;
                // The panel's width follows the owner's InternalScrollViewer.
                _internalStackPanel.SetBinding(StackPanel.WidthProperty, new Binding("Width") { Source = DataGridOwner.InternalScrollViewer });
            }
            else
            {
                // Emptying the reused panel keeps repeated rebuilds from duplicating line
                // controls.
                this._internalStackPanel.Children.Clear();
            }

            // Line controls are added in SummaryLines order, so panel positions match line
            // indexes.
            foreach (ExtendedDataGridInformationRow row in SummaryLines)
            {
                ExtendedDataGrid control = row.CreateSummaryLineControl();
                this._internalStackPanel.Children.Add(control);

                // The inputs are the viewport width and the scrollable width, then three per
                // column (actual width, visibility, the column itself). For example, 3 columns
                // give 11 inputs.
                MultiBinding binding = new MultiBinding() { Converter = new ExtendedDataGridSynchronizationHeaderOrFooterWidthConverter(), ConverterParameter = DataGridOwner };
                binding.Bindings.Add(new Binding("ViewportWidth") { Source = DataGridOwner.InternalScrollViewer });
                binding.Bindings.Add(new Binding("ScrollableWidth") { Source = DataGridOwner.InternalScrollHost });

                foreach (Microsoft.Windows.Controls.DataGridColumn col in this.DataGridOwner.Columns)
                {
                    binding.Bindings.Add(new Binding() { Source = col, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.ActualWidthProperty) });
                    binding.Bindings.Add(new Binding() { Source = col, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.VisibilityProperty) });
                    binding.Bindings.Add(new Binding() { Source = col });
                }

                control.SetBinding(ExtendedDataGrid.WidthProperty, binding);
            }
            // The panel is assigned before SetVisibility, which skips its work while HeaderContent
            // is null.
            this.DataGridOwner.HeaderContent = this._internalStackPanel;
            SetVisibility(this.Visibility);
            // Enables the incremental add and remove handlers below.
            this.IsInitialized = true;
            return true;
        }

        /// <summary>
        /// Méthode de redéfinition du set de visibilité.
        /// </summary>
        protected override void SetVisibility(Visibility visibility)
        {
            // Applies the visibility only once lines exist and the header content has been
            // assigned.
            if (SummaryLines.Count > 0 && DataGridOwner.HeaderContent != null)
            {
                ((DataGridOwner.HeaderContent) as FrameworkElement).Visibility = visibility;
            }
        }

        /// <summary>
        /// Méthode appelé avant la suppression d'une ligne d'information.
        /// </summary>
        protected internal override void NotifySummaryLineRemoving(ExtendedDataGridInformationRow summaryLine)
        {
            // Before the first rebuild there is no panel to update.
            if (IsInitialized)
            {
                // Removes the line's InternalGrid from the header panel.
                this._internalStackPanel.Children.Remove(summaryLine.InternalGrid);
            }
        }

        /// <summary>
        /// Méthode appélée après la création d'une ligne d'information.
        /// </summary>
        protected internal override void NotifySummaryLineAdded(int index, ExtendedDataGridInformationRow summaryLine)
        {
            base.NotifySummaryLineAdded(index, summaryLine);

            if (IsInitialized)
            {
                ExtendedDataGrid summaryLineControl = summaryLine.CreateSummaryLineControl();

                // An index of -1 appends to the end; otherwise the control is inserted at that
                // position among the panel's children.
                if (index == -1)
                {
                    this._internalStackPanel.Children.Add(summaryLineControl);
                }
                else
                {
                    this._internalStackPanel.Children.Insert(index, summaryLineControl);
                }

                // This width binding is the same as the one built during a full rebuild.
                MultiBinding binding = new MultiBinding() { Converter = new ExtendedDataGridSynchronizationHeaderOrFooterWidthConverter(), ConverterParameter = DataGridOwner };
                binding.Bindings.Add(new Binding("ViewportWidth") { Source = DataGridOwner.InternalScrollViewer });
                binding.Bindings.Add(new Binding("ScrollableWidth") { Source = DataGridOwner.InternalScrollHost });

                foreach (Microsoft.Windows.Controls.DataGridColumn col in this.DataGridOwner.Columns)
                {
                    binding.Bindings.Add(new Binding() { Source = col, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.ActualWidthProperty) });
                    binding.Bindings.Add(new Binding() { Source = col, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.VisibilityProperty) });
                    binding.Bindings.Add(new Binding() { Source = col });
                }

                summaryLineControl.SetBinding(ExtendedDataGrid.WidthProperty, binding);
            }
        }

        /// <summary>
        /// Méthode de détachement de la section.
        /// </summary>
        protected internal override void Detach()
        {
            // Detaches the panel from the grid before emptying it.
            if (DataGridOwner != null && DataGridOwner.HeaderContent != null)
            {
                DataGridOwner.HeaderContent = null;
            }

            if (this._internalStackPanel != null)
            {
                this._internalStackPanel.Children.Clear();
                this._internalStackPanel = null;
            }

            // The base detach runs last, after this section's content has been removed.
            base.Detach();
        }
    }
}
