/*
 * Dialog form for piglet-mortality preferences. The constructor creates its module through
 * UIModuleFactory, and ShowModal loads a PreferencePigletMortality into the module before showing
 * the dialog with Ok and Cancel.
 */
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
	public partial class InputPreferencePigletMortalityAnalysisForm
	{
		void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputPreferencePigletMortalityAnalysisModule>();
		}

		public InputPreferencePigletMortalityAnalysisModule Module
		{
			get
			{
				return (InputPreferencePigletMortalityAnalysisModule)InternalModule;
			}
		}

		public InputPreferencePigletMortalityAnalysisForm()
		{
			InitializeComponent();
			InitializeModule();
		}

		public DialogResult ShowModal(object preferencePigletMortality)
		{
			// Any other argument, null included, leaves the module's entity and view properties as
			// they were, and the dialog still opens.
			if (preferencePigletMortality is PreferencePigletMortality)
			{
				Module.CurrentEntity = (PreferencePigletMortality)preferencePigletMortality;
				Module.InitializedViewProperty();
			}
			return ShowDialog(DialogHostButton.Ok | DialogHostButton.Cancel);
		}
	}
}
