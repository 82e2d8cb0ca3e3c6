using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The footer of the grid as the forms' markup declares it under the grid: <see cref="Informations"/> (the label and
    /// the cells of one footer row) and <see cref="InformationLabels"/> (one footer row per label, with the cells the
    /// label holds). Both go in the grid's <see cref="FooterDescription"/>.
    /// </summary>
    public partial class ExtendedDataGrid
    {
        private ExtendedDataGridInformationRow _informationsRow;
        private InformationLabelCollection _informationLabels;

        /// <summary>
        /// Gets the components (labels and cells) of the footer row, in the order of the markup.
        /// </summary>
        public ExtendedDataGridInformationComponentCollection Informations
        {
            get
            {
                if (_informationsRow == null)
                {
                    _informationsRow = AddFooterRow();
                }
                return _informationsRow.Informations;
            }
        }

        /// <summary>
        /// Gets the footer labels; each one makes a footer row of the label followed by its cells.
        /// </summary>
        public Collection<ExtendedDataGridInformationLabel> InformationLabels
        {
            get { return _informationLabels ?? (_informationLabels = new InformationLabelCollection(this)); }
        }

        private ExtendedDataGridInformationRow AddFooterRow()
        {
            if (FooterDescription == null)
            {
                FooterDescription = new ExtendedDataGridFooterDescription();
            }
            ExtendedDataGridInformationRow row = new ExtendedDataGridInformationRow();
            FooterDescription.SummaryLines.Add(row);
            return row;
        }

        private sealed class InformationLabelCollection : Collection<ExtendedDataGridInformationLabel>
        {
            private readonly ExtendedDataGrid _grid;

            public InformationLabelCollection(ExtendedDataGrid grid)
            {
                _grid = grid;
            }

            protected override void InsertItem(int index, ExtendedDataGridInformationLabel item)
            {
                base.InsertItem(index, item);
                ExtendedDataGridInformationRow row = _grid.AddFooterRow();
                row.Informations.Add(item);
                foreach (ExtendedDataGridInformationCell cell in item.Cells)
                {
                    row.Informations.Add(cell);
                }
            }
        }
    }
}
