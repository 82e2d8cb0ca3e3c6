using System;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Fenêtre d'édition d'un message (paramètre : <see cref="MessageEditParameters"/>). Elle se ferme sur OK lorsque le
	/// module a envoyé le message ou le rend à l'appelant.
	/// </summary>
	internal class MessageEditForm : UIFormBase
	{
		public MessageEditForm()
		{
			InternalModule = UIModuleFactory.CreateModule<MessageEditModule>();
			ParamChanged += new EventHandler<ParamChangeEventArgs>(MessageEditForm_ParamChanged);
		}

		public MessageEditModule Module
		{
			get { return (MessageEditModule)InternalModule; }
		}

		/// <summary>
		/// Message final, renseigné à la fermeture par le module.
		/// </summary>
		public Message EditedMessage { get; private set; }

		/// <summary>
		/// Compte dont le client de messagerie doit envoyer le message une fois la fenêtre fermée ; null si le message
		/// n'est pas à envoyer par un client de messagerie.
		/// </summary>
		public MessagingParameter MessagingClientOpeningSendParameter { get; private set; }

		private void MessageEditForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			MessageEditParameters parameters = (MessageEditParameters)e.Param;
			Module.EditingContext = parameters.EditingContext;
			Module.OnGetReceiversAction = parameters.MessageManager.OnGetReceivers;
			Module.OnBeforeSendFunction = parameters.MessageManager.OnBeforeSend;
			Module.CloseMessageEditFormAction = CloseMessageEditForm;
			Module.LoadNewMessage(parameters.Message);
			// Erreurs d'une tentative d'envoi précédente.
			Module.CheckBusinessResult(parameters.InternalBusinessResult);
		}

		private void CloseMessageEditForm(Message message, MessagingParameter messagingClientOpeningSendParameter)
		{
			EditedMessage = message;
			MessagingClientOpeningSendParameter = messagingClientOpeningSendParameter;
			UICommands.Ok.Execute(null, this);
		}
	}
}
