/*
 * Connects the date calculator form to its module: the constructor creates the module, hands its
 * navigation manager to the navigation control, and passes each incoming date calculator parameter
 * to the module as its last event.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Common.Tools.DateCalculators
{
	/// <summary>
	/// Interaction logic for DateCalculatorForm.xaml
	/// </summary>
	public partial class DateCalculatorForm
	{
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<DateCalculatorModule>();
		}
		/// <inheritdoc />
		public DateCalculatorModule Module { get { return (DateCalculatorModule)InternalModule; } }

		/// <inheritdoc />
		public DateCalculatorForm()
		{
			InitializeComponent();

			// Must run before the navigation wiring, because until InternalModule is set, Module
			// is null and reading its NavigationManager would throw.
			InitializeModule();

			xNavigation.NavigationManager = Module.NavigationManager;

			PrepareParamChanged += DateCalculatorForm_PrepareParamChanged;
		}

		void DateCalculatorForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			// A parameter of any other type, or a null one, is ignored.
			var param = e.Param as DateCalculatorParam;
			if (param != null)
				Module.InitLastEvent(param);
		}
	}
}
