using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Preferences
{
	/// <summary>
	/// Input form of the user's farm group default values (opened through <see cref="InputPreferenceFarmGroupUserFormProxy"/>); the module does the work.
	/// </summary>
	public partial class InputPreferenceFarmGroupUserForm : UIForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InputPreferenceFarmGroupUserForm"/> class.
		/// </summary>
		public InputPreferenceFarmGroupUserForm()
		{
			InitializeComponent();

			InitializeModule();
		}

		/// <summary>
		/// Initialize the module of this Form
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputPreferenceFarmGroupUserModule>();
		}

		/// <summary>
		/// Gets or sets the module.
		/// </summary>
		public InputPreferenceFarmGroupUserModule Module
		{
			get { return (InputPreferenceFarmGroupUserModule)InternalModule; }
			set { InternalModule = value; }
		}
	}
}
