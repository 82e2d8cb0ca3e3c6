using System.Collections.ObjectModel;
using System.Windows;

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

        private FooterCollection _footer;

        /// <summary>
        /// Identifies the <see cref="ShowFillingRow"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowFillingRowProperty = DependencyProperty.Register("ShowFillingRow", typeof(bool), typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether the grid shows a filling row under its rows.
        /// </summary>
        public bool ShowFillingRow
        {
            get { return (bool)GetValue(ShowFillingRowProperty); }
            set { SetValue(ShowFillingRowProperty, value); }
        }

        /// <summary>
        /// Gets the footer as the markup declares it: footer rows (<see cref="ExtendedDataGridInformation"/>), each one a
        /// row of <see cref="FooterDescription"/>, or labels and cells, which go in the footer row of <see cref="Informations"/>.
        /// </summary>
        public Collection<object> Footer
        {
            get { return _footer ?? (_footer = new FooterCollection(this)); }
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

        private sealed class FooterCollection : Collection<object>
        {
            private readonly ExtendedDataGrid _grid;

            public FooterCollection(ExtendedDataGrid grid)
            {
                _grid = grid;
            }

            protected override void InsertItem(int index, object item)
            {
                base.InsertItem(index, item);
                ExtendedDataGridInformationRow row = item as ExtendedDataGridInformationRow;
                if (row != null)
                {
                    if (_grid.FooterDescription == null)
                    {
                        _grid.FooterDescription = new ExtendedDataGridFooterDescription();
                    }
                    _grid.FooterDescription.SummaryLines.Add(row);
                }
                else
                {
                    _grid.Informations.Add((ExtendedDataGridInformationComponent)item);
                }
            }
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
