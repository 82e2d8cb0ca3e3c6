/*
 * Hosts a MessageSignaturesModule in a form and reloads the signatures each time the form's
 * parameter changes.
 */
using System;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Fenêtre de gestion des signatures de mails.
	/// </summary>
	internal class MessageSignaturesForm : UIFormBase
	{
		public MessageSignaturesForm()
		{
			// The module is created before the handler is attached, so the handler always finds a
			// module.
			InternalModule = UIModuleFactory.CreateModule<MessageSignaturesModule>();
			ParamChanged += new EventHandler<ParamChangeEventArgs>(MessageSignaturesForm_ParamChanged);
		}

		public MessageSignaturesModule Module
		{
			get { return (MessageSignaturesModule)InternalModule; }
		}

		private void MessageSignaturesForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			Module.LoadMessageSignatures();
		}
	}
}
