using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Filters;

namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    /// <summary>
    /// Interaction logic for PigletMortalityValuesControl.xaml
    /// </summary>
    public partial class PigletMortalityValuesControl : UIControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PigletMortalityValuesControl"/> class.
        /// </summary>
        public PigletMortalityValuesControl()
        {
            this.InitializeComponent();
            // Subscribed after InitializeComponent because xPigletMortalities only exists once the
            // XAML has been loaded.
            this.xPigletMortalities.PreparingCellForEdit += new EventHandler<DataGridPreparingCellForEditEventArgs>(this.XPigletMortalities_PreparingCellForEdit);
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Handles the PreparingCellForEdit event of the xPigletMortalities control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs"/> instance containing the event data.</param>
        private void XPigletMortalities_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // The cast assumes every column in this grid implements IExtendedDataGridColumn; a
            // plain DataGrid column here would throw on the cast.
            if (((IExtendedDataGridColumn)e.Column).Name == "xColDate")
            {
                // Binds the date picker's expected date to the row's PigletMortalityValueDateInit,
                // so the editor proposes the default date rather than today.
                Porc.Common.POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "PigletMortalityValueDateInit");
            }
        }

        #endregion Events
    }
}
