using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Messaging;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Module gérant les messages à éditer
	/// </summary>
	internal class MessageModelModule : UIListModule<MessageModel, MessageModelView>
	{
		#region Constructeur
		/// <summary>
		/// Constructeur
		/// </summary>
		public MessageModelModule() :
			base(UIModuleBaseOptions.NotNotifyEditing, UIListModuleOptions.ItemSaveMode)
		{
			// Loading and deleting go through these manager events rather than through the base
			// list module.
			Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
		}
		#endregion

		#region Propriétés
		/// <summary>
		/// Description du module
		/// </summary>
		public static readonly IObjectDescription<MessageModelModule> Description = new ObjectDescription<MessageModelModule>(ObjectScope.Context);
		#endregion

		#region Méthodes
		#region Overrides

		#region Init
		public override void OnInitialized()
		{
			base.OnInitialized();
		}
		#endregion

		#region    Events
		///    <summary>
		/// Charge la liste de tous les modèles de messages
		///    </summary>
		void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
		{
			//Chargement de la liste de messages en base !
			BusinessResult<List<MessageModel>> messageListResult = InstanceFor<IMessageModelDataProviderBase>(UIMessageManager.messageModelDataProviderDescriptionInternal).GetMessageModels();

			// On a failed or empty result the current entities are left as they were; nothing is
			// cleared.
			if (CheckBusinessResult(messageListResult))
			{
				if (!messageListResult.Value.IsNullOrEmpty())
				{
					CurrentEntities.LoadFrom(messageListResult.Value);
					// Positionnement du curseur sur premiere ligne
					CurrentItems.MoveCurrentToFirst();
				}
			}
		}

		void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// The provider is called only when exactly one entity is pending deletion; otherwise
			// e.Success is left unchanged.
			if (DeletedEntities.Count == 1)
			{
				BusinessResult saveResult = InstanceFor<IMessageModelDataProviderBase>(UIMessageManager.messageModelDataProviderDescriptionInternal).DeleteMessageModel(DeletedEntities.First().Id);

				if (CheckBusinessResult(saveResult))
				{
					e.Success = true;
				}
			}
		}
		#endregion    Events
		#endregion
		#region ViewCommands
		//Supprimer
		/// <summary>
		/// Commande de suppression d'un message
		/// </summary>
		public ViewCommand DeleteMessageModelCommand
		{
			get { return GetValue(DeleteMessageModelCommandProperty); }
		}
		/// <summary>
		/// Commande de suppression d'un message
		/// </summary>
		public static readonly ViewCommandProperty<MessageModelModule> DeleteMessageModelCommandProperty =
			new ViewCommandProperty<MessageModelModule>("DeleteMessageModelCommand", DeleteMessageModelCommandProperty_Execute);

		/// <summary>
		/// Removal only affects the displayed list. The stored model is deleted later by
		/// Manager_SaveExecuted through DeletedEntities.
		/// </summary>
		private static void DeleteMessageModelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MessageModelModule> e)
		{
			if (DialogBox.ShowDeletingWarning() == MessageBoxResult.Yes)
			{
				// The command parameter must be a Guid, or the cast throws. An id that
				// IsNullOrEmpty reports as empty is ignored.
				Guid messageModeleId = (Guid)e.Parameter;
				if (!messageModeleId.IsNullOrEmpty())
				{
					MessageModelView modelView = e.EntityView.CurrentItems.FirstOrDefault(x => Object.Equals(x.Id, messageModeleId));

					if (modelView != null)
					{
						e.EntityView.CurrentItems.Remove(modelView);
					}
				}
			}
		}
		#endregion ViewCommands

		#region Visiblité boutons pour html ou texte
		/// <summary>
		/// Visibilité des boutons selon que le message sélectionné est texte
		/// </summary>

		[Lanlavik.Data.DependOn("CurrentItems.CurrentPosition")]
		public Visibility ContentTextVisibility
		{
			// Recomputed whenever the selection moves. This property and ContentHtmlVisibility are
			// always opposite, so only one set of buttons shows.
			get { return CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.IsHtml ? Visibility.Collapsed : Visibility.Visible; }
		}
		/// <summary>
		/// Visibilité des boutons selon que le message sélectionné est html
		/// </summary>
		[Lanlavik.Data.DependOn("CurrentItems.CurrentPosition")]
		public Visibility ContentHtmlVisibility
		{
			get { return CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.IsHtml ? Visibility.Visible : Visibility.Collapsed; }
		}

		#endregion
		#endregion
	}
}
