using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using System.ServiceModel;


namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Logique d'interaction pour MessageModelForm.xaml
	/// </summary>
	internal partial class MessageModelForm : UIFormBase
	{
		#region Constructeurs
		public MessageModelForm()
		{
			InitializeComponent();
			// The module is chosen once the parameters are known, before the form is shown, not in
			// the constructor.
			PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(MessageModelForm_PrepareParamChanged);
		}
		#endregion

		#region Propriétés

		/// <summary>
		/// Module gérant les messages à éditer
		/// </summary>
		public MessageModelModule Module
		{
			get { return (MessageModelModule)InternalModule; }
		}
		#endregion

		#region Méthodes
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<MessageModelModule>();
		}

		/// <summary>
		/// With parameters, the module comes from the caller's context, scoped per window by its
		/// Description. Without them, a standalone module is created.
		/// </summary>
		void MessageModelForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			MessageModelParameters messageModelParameters = e.Param as MessageModelParameters;

			if (messageModelParameters != null)
			{
				InternalModule = messageModelParameters.Context.InstanceFor<MessageModelModule>(MessageModelModule.Description);
			}
			else
			{
				InitializeModule();
			}

			// Recharge toujours au cas où.
			Module.Manager.LoadExecutedDefault(this);
		}

		/// <summary>
		/// Custom1 is the load button. The current item's entity is returned only when that button
		/// closes the dialog and a row is selected; otherwise null.
		/// </summary>
		public MessageModel ShowDialog(IObjectProvider contexte)
		{
			//Ajout des boutons spécifique
			SpecificButtonDescriptions.Add(new DialogButtonDescription { Button = DialogHostFlags.Custom1, WindowDialogResult = true, Content = FrameworkResources.Instance.GetString("Messaging.MessageModelForm.LoadButton") });
			SpecificButtonDescriptions.Add(new DialogButtonDescription { Button = DialogHostFlags.Cancel });

			//Chargement du message sur la ligne sélectionnée
			MessageModelParameters messageModelParameters = new MessageModelParameters() { Context = contexte };

			//Affichage en Modale, on utilise la méthode de base sur UIFormBase et non UIHelper sinon pas d'Unload Prompt
			if (ShowDialog(messageModelParameters, DialogHostButton.Specific) == DialogResult.Custom1 && Module.CurrentItems.CurrentItem != null)
			{
				return Module.CurrentItems.CurrentItem.UpdatingEntity;
			}
			else
			{
				return null;
			}
		}
		#endregion
	}
}
