using System;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows;
using System.Windows;

namespace Lanlavik.Porc.Core.Mobility
{
	/// <summary>
	/// Description of InputMobileConnectionParameterForm.
	/// </summary>
	public partial class InputMobileConnectionParameterForm : Lanlavik.Progiciel.Windows.UIForm
	{
		private void InitializeModule()
		{
			// The module is created through the factory so the form and the module share one
			// InternalModule instance.
			this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputMobileConnectionParameterModule>();
		}
		
		public InputMobileConnectionParameterModule Module
		{
			get
			{
				return (InputMobileConnectionParameterModule)this.InternalModule;
			}
			set
			{
				this.InternalModule = value;
			}
		}
		
		/// <summary>
		/// Constructeur.
		/// </summary>
		public InputMobileConnectionParameterForm()
		{
			InitializeComponent();
			// The module must exist before the Closed handler can call into it.
			this.InitializeModule();
			Closed += new EventHandler(InputMobileConnectionParameterForm_Closed);
		}
		
		/// <summary>
		/// Suppression du fichier d'image à la fermeture de la fenêtre
		/// </summary>
		/// <param name="sender">Objet qui a déclenché l'évènement</param>
		/// <param name="e">Paramètres de l'évènement</param>
		void InputMobileConnectionParameterForm_Closed(object sender, EventArgs e)
		{
			// Deleting here removes the temporary QR code file once the window is gone; errors
			// stay in the returned result and are not shown.
			this.Module.DeleteQrCodePictureFile();
		}
	}
}
