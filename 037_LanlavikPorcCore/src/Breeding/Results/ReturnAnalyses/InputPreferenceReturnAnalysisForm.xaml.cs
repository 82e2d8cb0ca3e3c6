using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
	/// <summary>
	/// Interaction logic for InputPreferenceReturnAnalysisForm.xaml
	/// </summary>
	public partial class InputPreferenceReturnAnalysisForm
	{
		private void InitializeModule()
		{
			this.InternalModule = UIModuleFactory.CreateModule<InputPreferenceReturnAnalysisModule>();
		}

		/// <summary>
		/// Gets the current module.
		/// </summary>
		public new InputPreferenceReturnAnalysisModule Module => (InputPreferenceReturnAnalysisModule)this.InternalModule;
		/// <summary>
		/// Initializes a new instance of the <see cref="InputPreferenceReturnAnalysisForm"/> class.
		/// </summary>
		public InputPreferenceReturnAnalysisForm()
		{
			InitializeComponent();
			// Module casts InternalModule, so it is null until this line; the handler below relies
			// on it.
			this.InitializeModule();

			this.PrepareParamChanged += InputPreferenceReturnAnalysisForm_PrepareParamChanged;
		}

		/// <summary>
		/// Called when the parameter of the form is being prepared.
		/// </summary>
		private void InputPreferenceReturnAnalysisForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			var preferenceReturnAnalysis = e.Param as UIPreferenceReturnAnalysis;
			if (preferenceReturnAnalysis != null)
			{
				// A param that is not a UIPreferenceReturnAnalysis leaves the current item
				// unchanged.
				Module.Manager.MoveCurrentTo(preferenceReturnAnalysis);
			}

			// BeginEdit runs in every case, so the form always opens editing whichever item is
			// current.
			Module.CurrentItem.BeginEdit();
		}
	}
}
