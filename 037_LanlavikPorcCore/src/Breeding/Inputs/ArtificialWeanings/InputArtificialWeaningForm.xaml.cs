/*
 * Hosts a WPF form for entering artificial weanings, wiring its grid, navigation bar and filter
 * control to a module built by the factory. The constructor creates the module before reading it,
 * and hooks the grid's cell-edit preparation so the weaning date editor gets an expected-date
 * binding.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
	public partial class InputArtificialWeaningForm : UIForm
	{
		private void InitializeModule()
		{
			this.InternalModule = UIModuleFactory.CreateModule<InputArtificialWeaningModule>();
		}

		public InputArtificialWeaningModule Module
		{
			get { return (InputArtificialWeaningModule)this.InternalModule; }
		}

		public override bool IsScrollableDefault
		{
			get { return false; }
		}

		public InputArtificialWeaningForm()
		{
			// Call the method InitializeComponent
			InitializeComponent();

			// Call the method InitializeModule
			InitializeModule();

			((Microsoft.Windows.Controls.DataGrid)xGridWeaning).PreparingCellForEdit += new EventHandler<Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs>(this.XGridWeaning_PreparingCellForEdit);

			// Runs after InitializeModule, since Module reads InternalModule set there.
			xNavigation.NavigationManager = Module.NavigationManager;

			xFilterControl.DataContext = Module.FilterModule;
		}

		private void XGridWeaning_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
		{
			// Columns are matched by their name.
			if (((IExtendedDataGridColumn)e.Column).Name == "xColWeaningDate")
			{
				// Binds the date editor's expected date to the row's WeaningDateInit property.
				POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "WeaningDateInit");
			}
		}
	}
}
