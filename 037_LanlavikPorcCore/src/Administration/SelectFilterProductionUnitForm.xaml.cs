using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Administration.SelectFilterProductionUnit;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Administration
{
	/// <summary>
	/// Interaction logic for SelectFilterProductionUnitForm.xaml
	/// </summary>
	public partial class SelectFilterProductionUnitForm
	{
		#region Methods

		/// <summary>
		/// Initialize module here.
		/// </summary>
		private void InitializeModule()
		{
			// The module is created here, after InitializeComponent, and the Module property casts
			// it back to this type.
			InternalModule = UIModuleFactory.CreateModule<SelectFilterProductionUnitModule>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets module of this form.
		/// </summary>
		public SelectFilterProductionUnitModule Module
		{
			get
			{
				return (SelectFilterProductionUnitModule)InternalModule;
			}

			set
			{
				this.InternalModule = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the dialog host element should have a border around it.
		/// </summary>
		public override bool DialogHostWithBorder
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether by default this page is scrollable.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <c>SelectFilterProductionUnitForm</c> class.
		/// </summary>
		public SelectFilterProductionUnitForm()
		{
			InitializeComponent();
			InitializeModule();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows modal SelectFilterProductionUnitForm
		/// </summary>
		public List<Guid> ShowModal(List<Guid> selectedKeys, Guid userIdSelect)
		{
			// The module must be initialized with the current selection and user before the dialog
			// is shown.
			Module.Initialize(selectedKeys, userIdSelect);
			if (ShowDialog() == DialogResult.OK)
			{
				// Selected ids are returned only when the dialog closes with OK.
				return Module.SelectedProductionUnitIds;
			}

			// Null, not an empty list, tells the caller the dialog was cancelled, so an empty
			// selection can still be told apart.
			return null;
		}

		#endregion
	}
}
