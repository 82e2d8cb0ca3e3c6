using System;
using Lanlavik.Windows.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;
using Lanlavik.Data;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	///  Vue des modèles de messages
	/// </summary>
	internal class MessageModelView : EntityViewBase<MessageModel>
	{
		#region Constructeurs
		#endregion

		#region Propriétés
		/// <summary>
		/// Identifiant unique d'un modèle de message
		/// </summary>
		public static readonly EntityValueProperty<MessageModelView, Guid> IdProperty =
			new EntityValueProperty<MessageModelView, Guid>("Id");

		/// <summary>
		/// Used by the delete command to find the row to remove.
		/// </summary>
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Définit si un message est sous forme texte ou Html.
		/// Sert à charger le message différemment
		/// </summary>
		public static readonly EntityValueProperty<MessageModel, MessageModelView, bool> IsHtmlProperty =
			new EntityValueProperty<MessageModel, MessageModelView, bool>("IsHtml");

		public bool IsHtml
		{
			get { return GetValue(IsHtmlProperty); }
			set { SetValue(IsHtmlProperty, value); }
		}

		/// <summary>
		/// Définit si un message est le modèle par défaut
		/// </summary>
		public static readonly EntityValueProperty<MessageModelView,bool> IsDefaultProperty =
			new EntityValueProperty<MessageModelView,bool>("IsDefault");

		public bool IsDefault
		{
			get { return GetValue(IsDefaultProperty); }
			set { SetValue(IsDefaultProperty, value); }
		}
	
		/// <summary>
		/// Visibilité du bouton de suppression d'un message si celui ci n'est pas par défaut.
		/// </summary>
		[Lanlavik.Data.DependOn("IsDefault")]
		public System.Windows.Visibility ButtonDeleteVisibility
		{ 
			// A default model shows a lock instead of a delete button, so it cannot be deleted
			// from this list.
			get { return BoolToVisibility(!IsDefault); }
		}

		/// <summary>
		/// Visibilité de l'image [verrou] si le message est par défaut.
		/// </summary>
		[Lanlavik.Data.DependOn("IsDefault")]
		public System.Windows.Visibility ImageLockVisibility
		{
			get { return BoolToVisibility(IsDefault);}
		}
		#endregion 
	}
}
