namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Common;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Logique d'interaction pour InputBreedingTransferForm.xaml
    /// </summary>
    public partial class InputBreedingTransferForm : UIForm
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputBreedingTransferModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        public InputBreedingTransferModule Module
        {
            get { return (InputBreedingTransferModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [is scrollable default].
        /// </summary>
        /// <value><c>true</c> if [is scrollable default]; otherwise, <c>false</c>.</value>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBreedingTransferForm"/> class.
        /// </summary>
        public InputBreedingTransferForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            // Subscribed after InitializeComponent so that xTransferGrid already exists.
            this.xTransferGrid.PreparingCellForEdit += this.xTransferGrid_PreparingCellForEdit;
            // The module must be created first, as this reads Module and its NavigationManager.
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
            xFilterControl.DataContext = Module.FilterModule;
        }

        /// <summary>
        /// Handles the PreparingCellForEdit event of the xTransferGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs"/> instance containing the event data.</param>
        private void xTransferGrid_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
        {
            // The cast assumes every column in xTransferGrid implements IExtendedDataGridColumn,
            // which holds for the columns declared in the XAML; a column of another type would
            // throw here. The name compared is the x:Name given in the XAML, so renaming that
            // column silently stops this binding.
            if (((IExtendedDataGridColumn)e.Column).Name == "xColTransferDate")
            {
                // Binds the date picker being edited to the row's TransferDateInit so the expected
                // transfer date is pre-filled. This runs on each edit, because the editing element
                // is created anew.
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "TransferDateInit");
            }
        }
    }
}
