/*
 * Builds and maintains the footer of an ExtendedDataGrid as a vertical StackPanel that holds one
 * control per summary line and is assigned to the owner's FooterContent. ReinitializeSection
 * rebuilds the whole panel from SummaryLines and sets IsInitialized. After that,
 * NotifySummaryLineAdded and NotifySummaryLineRemoving patch the panel one line at a time, and
 * Detach takes it down. Each line control gets its width from a MultiBinding over the owner's
 * scroll viewer, scroll host and every column, so the footer follows the column layout. The line's
 * FunctionManager rights properties are also bound onto its control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Microsoft.Windows.Controls;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Description d'un pied de page du contrôle ExtendedDataGrid.
    /// </summary>
    public class ExtendedDataGridFooterDescription : ExtendedDataGridInformationSectionDescription
    {
        /// <summary>
        /// Created on the first rebuild and reused afterwards, with its children cleared each time;
        /// Detach sets it back to null.
        /// </summary>
        private StackPanel _internalStackPanel;

        /// <summary>
        /// Méthode interne appelée lors d'un changement de DataContext.
        /// </summary>
        internal void ReinitializeSectionForDataContext()
        {
            // Called when the DataContext changes; the bool result is discarded.
            ReinitializeSection();
        }

        /// <summary>
        /// Set for the duration of a rebuild, so a nested call made during it returns false instead
        /// of rebuilding the same panel again.
        /// </summary>
        private bool _isReinitializingSection = false;

        /// <summary>
        /// Méthode de redéfinition de la ré-initialisation d'une section d'informations.
        /// </summary>
        protected override bool ReinitializeSection()
        {
            if (!_isReinitializingSection)
            {
                _isReinitializingSection = true;

                // The finally block resets the guard on every exit, including the early return
                // when the base refuses and any exception thrown while binding.
                try
                {
                    // The base class decides whether a rebuild may run; when it returns false the
                    // panel and FooterContent are left as they were.
                    if (!base.ReinitializeSection())
                    {
                        return false;
                    }

                    // Création du panel qui va contenir toutes les lignes de la section de pied de page
                    if (_internalStackPanel == null)
                    {
                        _internalStackPanel = new StackPanel() { Name = "PART_FooterPanel", Orientation = Orientation.Vertical };
                        // The panel's width follows the Width of the owner's InternalScrollViewer.
                        _internalStackPanel.SetBinding(FrameworkElement.WidthProperty, new Binding("Width") { Source = DataGridOwner.InternalScrollViewer });
                    }
                    else
                    {
                        // Clearing the reused panel keeps repeated rebuilds from stacking
                        // duplicate line controls.
                        _internalStackPanel.Children.Clear();
                    }

                    // Pour toutes les lignes de la section, on les ajoute au panel
                    foreach (ExtendedDataGridInformationRow summaryLine in SummaryLines)
                    {
                        // A fresh control is created for each line on every rebuild, in
                        // SummaryLines order.
                        ExtendedDataGrid control = summaryLine.CreateSummaryLineControl();
                        _internalStackPanel.Children.Add(control);

                        // The converter receives the owning grid as its parameter alongside the
                        // values bound below.
                        MultiBinding binding = new MultiBinding() { Converter = new ExtendedDataGridSynchronizationHeaderOrFooterWidthConverter(), ConverterParameter = DataGridOwner };
                        // The first two inputs are the viewport width and the scrollable width;
                        // the per-column values follow them.
                        binding.Bindings.Add(new Binding("ViewportWidth") { Source = DataGridOwner.InternalScrollViewer });
                        binding.Bindings.Add(new Binding("ScrollableWidth") { Source = DataGridOwner.InternalScrollHost });

                        // Adds three inputs per column, in column order, so 4 columns give 2 + 12
                        // = 14 inputs. Columns added after this point are not part of this
                        // binding.
                        foreach (Microsoft.Windows.Controls.DataGridColumn column in DataGridOwner.Columns)
                        {
                            binding.Bindings.Add(new Binding() { Source = column, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.ActualWidthProperty) });
                            binding.Bindings.Add(new Binding() { Source = column, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.VisibilityProperty) });
                            // A binding with no path passes the column object itself to the
                            // converter.
                            binding.Bindings.Add(new Binding() { Source = column });
                        }

                        control.SetBinding(FrameworkElement.WidthProperty, binding);
                        // Forwards the rights settings held on the summary line to its control, so
                        // FunctionManager applies them to that control.
                        control.SetBinding(FunctionManager.OverrideRightTypeProperty, new Binding() {Path = new PropertyPath(FunctionManager.OverrideRightTypeProperty), Source = summaryLine});
                        control.SetBinding(FunctionManager.OverrideVisibilityProperty, new Binding() { Path = new PropertyPath(FunctionManager.OverrideVisibilityProperty), Source = summaryLine });
                        control.SetBinding(FunctionManager.InheritParentsRightsProperty, new Binding() { Path = new PropertyPath(FunctionManager.InheritParentsRightsProperty), Source = summaryLine });
                    }

                    // The panel has to be assigned before SetVisibility runs, because
                    // SetVisibility does nothing while FooterContent is null.
                    DataGridOwner.FooterContent = _internalStackPanel;
                    SetVisibility(Visibility);
                    // From here on, added and removed lines are handled one at a time rather than
                    // by a full rebuild.
                    IsInitialized = true;
                }
                finally
                {
                    _isReinitializingSection = false;
                }

                // True is returned only after a complete rebuild.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Méthode de redéfinition du set de visibilité.
        /// </summary>
        protected override void SetVisibility(Visibility visibility)
        {
            // Does nothing when there are no lines, no owner or no footer content yet; in that
            // case the visibility is applied by the next rebuild.
            if (SummaryLines.Any() && DataGridOwner != null && DataGridOwner.FooterContent != null)
            {
                ((DataGridOwner.FooterContent) as FrameworkElement).Visibility = visibility;
            }
        }

        /// <summary>
        /// Méthode appelé avant la suppression d'une ligne d'information.
        /// </summary>
        protected internal override void NotifySummaryLineRemoving(ExtendedDataGridInformationRow summaryLine)
        {
            base.NotifySummaryLineRemoving(summaryLine);

            // Before the first rebuild there is no panel to update; the rebuild will reflect the
            // current lines.
            if (IsInitialized)
            {
                // Removes the line's InternalGrid from the footer panel.
                _internalStackPanel.Children.Remove(summaryLine.InternalGrid);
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
                // An index of -1 appends to the end; any other index is a position in the panel,
                // whose children follow line order. For example, index 0 places the new line above
                // all others.
                if (index == -1)
                {
                    _internalStackPanel.Children.Add(summaryLineControl);
                   
                }
                else
                {
                    _internalStackPanel.Children.Insert(index, summaryLineControl);
                }

                // This binding is the same as the one built in ReinitializeSection.
                MultiBinding binding = new MultiBinding() { Converter = new ExtendedDataGridSynchronizationHeaderOrFooterWidthConverter(), ConverterParameter = DataGridOwner };
                binding.Bindings.Add(new Binding("ViewportWidth") { Source = DataGridOwner.InternalScrollViewer });
                binding.Bindings.Add(new Binding("ScrollableWidth") { Source = DataGridOwner.InternalScrollHost });

                foreach (Microsoft.Windows.Controls.DataGridColumn column in DataGridOwner.Columns)
                {
                    binding.Bindings.Add(new Binding() { Source = column, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.ActualWidthProperty) });
                    binding.Bindings.Add(new Binding() { Source = column, Path = new PropertyPath(Microsoft.Windows.Controls.DataGridColumn.VisibilityProperty) });
                    binding.Bindings.Add(new Binding() { Source = column });
                }

                summaryLineControl.SetBinding(FrameworkElement.WidthProperty, binding);
                summaryLineControl.SetBinding(FunctionManager.OverrideRightTypeProperty, new Binding() { Path = new PropertyPath(FunctionManager.OverrideRightTypeProperty), Source = summaryLine });
                summaryLineControl.SetBinding(FunctionManager.OverrideVisibilityProperty, new Binding() { Path = new PropertyPath(FunctionManager.OverrideVisibilityProperty), Source = summaryLine });
                summaryLineControl.SetBinding(FunctionManager.InheritParentsRightsProperty, new Binding() { Path = new PropertyPath(FunctionManager.InheritParentsRightsProperty), Source = summaryLine });
                
            }
        }

        /// <summary>
        /// Méthode de détachement de la section.
        /// </summary>
        protected internal override void Detach()
        {
            // Clears FooterContent first, so the grid stops displaying the panel before it is
            // emptied.
            if (DataGridOwner != null && DataGridOwner.FooterContent != null)
            {
                DataGridOwner.FooterContent = null;
            }

            if (_internalStackPanel != null)
            {
                _internalStackPanel.Children.Clear();
                _internalStackPanel = null;
            }

            // The base detach runs only after this section's own content is removed.
            base.Detach();
        }

       

        /// <summary>
        /// Permet d'invalider le placement des éléments du panel
        /// </summary>
        internal void InvalidateInternalControlArrange()
        {
            // The panel is null before the first rebuild and after Detach.
            if (_internalStackPanel != null)
            {
                _internalStackPanel.InvalidateArrange();
            }
        }
    }
}
