using System;
using System.Linq;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Breeding.Reports
{
	/// <summary>
	/// Implements the user interface for module SelectBreedingReportParameter. 
	/// </summary>
	/// <remarks>
	/// Inherits from <see cref="Lanlavik.Progiciel.Windows.UIForm"/>.
	/// </remarks>
	public partial class SelectBreedingReportParameterForm : Progiciel.Windows.UIForm
	{
		/// <summary> 
		/// Instantiates the user interface components of module <see cref="SelectBreedingReportParameterModule" /> 
		/// <para>This method is called by the constructor.</para>
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<SelectBreedingReportParameterModule>();
		}

		/// <summary>
		/// Gets the module associated with this user interface.
		/// </summary>
		public new SelectBreedingReportParameterModule Module
		{
			get { return (SelectBreedingReportParameterModule)base.InternalModule; }
		}

		#region Manual code

		public override bool IsScrollableDefault
		{
			// The form does not scroll itself; the star row holding the parameter control takes
			// the remaining height.
			get { return false; }
		}


		/// <summary>
		/// Constructs a new form for module <see cref="SelectBreedingReportParameterModule"/>.
		/// </summary>
		public SelectBreedingReportParameterForm()
		{
			InitializeComponent();
			// The module is created after InitializeComponent; Module casts InternalModule, so it
			// is usable only from here on.
			InitializeModule();

			// The parameter passed to the form decides which entity the module shows.
			PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SelectBreedingReportParameterForm_PrepareParamChanged);
		}

		private void SelectBreedingReportParameterForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			// A parameter of any other type is ignored and the current entity stays loaded.
			UISelectBreedingReportParameter uISelectBreedingReportParameter = e.Param as UISelectBreedingReportParameter;
			if (uISelectBreedingReportParameter != null)
			{
				Module.Load(uISelectBreedingReportParameter);
			}
		}


		#endregion Manual code
	}
}
