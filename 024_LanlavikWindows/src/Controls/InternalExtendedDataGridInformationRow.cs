/*
 * Mirrors a parent ExtendedDataGridInformationRow for one data context. The constructor stores the
 * parent and the data context, clones each parent component into an
 * InternalExtendedDataGridInformationComponent that shares that data context, then syncs
 * Background and OverrideVisibility from the parent. Lookups resolve through the parent:
 * GetReferenceComponent maps a clone back to its source component, and the column-name search
 * matches the source cell's ColumnName.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Cette classe permet de représenter une ligne de synthèse dans une ExtendedDataGrid, elle permet aussi de guider la creation du contenu de la ligne.
    /// </summary>
    internal sealed class InternalExtendedDataGridInformationRow : ExtendedDataGridInformationRow
    {
        private ExtendedDataGridInformationRow _parentSummaryLine;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="InternalExtendedDataGridInformationRow"/>.
        /// </summary>
        internal InternalExtendedDataGridInformationRow(ExtendedDataGridInformationRow parentSummaryLine, object dataContext)
        {
            _parentSummaryLine = parentSummaryLine;
            DataContext = dataContext;

            // DataContext must already be set here, because each clone is constructed with it.
            CloneComponents();
            SyncProperties();
        }

        private void CloneComponents()
        {
            foreach (var component in ParentSummaryLine.Informations)
            {
                InternalExtendedDataGridInformationComponent newSummaryComponent = new InternalExtendedDataGridInformationComponent(component, DataContext);
                Informations.Add(newSummaryComponent);
            }
        }

        public ExtendedDataGridInformationRow ParentSummaryLine
        {
            get { return _parentSummaryLine; }
            set { _parentSummaryLine = value; }
        }

        protected internal override ExtendedDataGridChildPart InternalGrid
        {
            get { return base.InternalGrid; }
            set
            {
                base.InternalGrid = value;
                // Each assigned grid also gets a left margin of -1, which shifts it one unit left.
                value.Margin = new Thickness(-1, 0, 0, 0);
            }
        }

        protected override Style StyleDataGrid
        {
            // Resolved from application resources on every get; yields null if the key is missing
            // or does not hold a Style.
            get { return Application.Current.Resources["SummaryLineExtendedDataGridWithGroup"] as Style; }
        }

        protected override ExtendedDataGridInformationComponent GetReferenceComponent(ExtendedDataGridInformationComponent visualComponent)
        {
            if (visualComponent != null)
            {
                return (visualComponent as InternalExtendedDataGridInformationComponent).ParentComponent;
            }

            return null;
        }

        protected override ExtendedDataGridInformationComponent GetCellSummaryInformationByColumnName(string name)
        {
            // Returns the first clone whose source is an ExtendedDataGridInformationCell with a
            // ColumnName equal to name, or null if there is none. For source cells named Total and
            // Count, the name Count returns the second clone.
            return Informations.Where(i => (i as InternalExtendedDataGridInformationComponent).ParentComponent is ExtendedDataGridInformationCell && (((i as InternalExtendedDataGridInformationComponent).ParentComponent) as ExtendedDataGridInformationCell).ColumnName == name).FirstOrDefault();
        }

        private void SyncProperties()
        {
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentSummaryLine, this, ExtendedDataGridInformationRow.BackgroundProperty);
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentSummaryLine, this, FunctionManager.OverrideVisibilityProperty);
        }
    }
}
