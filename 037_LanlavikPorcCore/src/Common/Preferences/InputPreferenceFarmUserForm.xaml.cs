using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Preferences
{
	/// <summary>
	/// Input form of the user's farm default values (opened through <see cref="InputPreferenceFarmUserFormProxy"/>); the module does the work.
	/// </summary>
	public partial class InputPreferenceFarmUserForm : UIForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InputPreferenceFarmUserForm"/> class.
		/// </summary>
		public InputPreferenceFarmUserForm()
		{
			InitializeComponent();

			InitializeModule();
		}

		/// <summary>
		/// Initialize the module of this Form
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputPreferenceFarmUserModule>();
		}

		/// <summary>
		/// Gets or sets the module.
		/// </summary>
		public InputPreferenceFarmUserModule Module
		{
			get { return (InputPreferenceFarmUserModule)InternalModule; }
			set { InternalModule = value; }
		}
	}
}
