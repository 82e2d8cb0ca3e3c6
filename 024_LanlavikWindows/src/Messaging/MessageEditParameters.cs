using Lanlavik.Data.Messaging;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Paramètres de la fenêtre d'édition d'un message
	/// </summary>
	internal class MessageEditParameters
	{
		/// <summary>
		/// Contexte de l'édition du message
		/// </summary>
		public MessageEditContext EditingContext { get; set; }

		/// <summary>
		/// Message à éditer
		/// </summary>
		public Message Message { get; set; }

		/// <summary>
		/// Gestionnaire de messages à afficher
		/// </summary>
		public UIMessageManager MessageManager { get; set; }

		/// <summary>
		/// Created on first read, so the getter never returns null; assigning null makes the next
		/// read start a fresh, empty result.
		/// </summary>
		private BusinessResult _internalBusinessResult;
		/// <summary>
		/// BusinessResult pour gérer les erreurs interne à la fenetre d'édition
		/// </summary>
		public BusinessResult InternalBusinessResult
		{
			get
			{
				if (_internalBusinessResult == null)
				{
					_internalBusinessResult = new BusinessResult();
				}
				return _internalBusinessResult;
			}
			set
			{
				_internalBusinessResult = value;
			}
		}
	}
}
