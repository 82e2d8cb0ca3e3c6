namespace Lanlavik.Porc.Core.Administration
{
	using System.Diagnostics.CodeAnalysis;

	using Lanlavik.Progiciel.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data.Internal;

	/// <summary>
	/// Manage Input User Form
	/// </summary>
	public partial class InputPOUserForm : UIForm
	{
		private void InitializeModule()
		{
			this.InternalModule =
				Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputPOUserModule>();
		}

		/// <summary>
		/// Gets or sets the user module.
		/// </summary>
		public InputPOUserModule Module
		{
			get { return (InputPOUserModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}

		/// <summary>
		/// Gets a value indicating whether scrollable default.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public InputPOUserForm()
		{
			this.InitializeComponent();
			// The parameterless form always creates its own user module rather than taking one
			// from a provider.
			this.InitializeModule();
		}
	}
}
