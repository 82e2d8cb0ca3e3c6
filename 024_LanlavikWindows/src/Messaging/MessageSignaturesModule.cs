using System;
using System.Collections.Generic;
using Lanlavik.Messaging;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.HtmlEditor;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.Linq;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Classe principale de l'écran de saisie des signatures de mails.
	/// </summary>
	internal class MessageSignaturesModule : UIListModule<UIMessageSignature, UIMessageSignatureView>
	{
		#region Constructeurs / Destructeurs
		/// <summary>
		/// <see cref="MessageSignaturesModule"/>
		/// </summary>
		public MessageSignaturesModule() :
			base(UIListModuleOptions.ItemSaveMode, UIListModuleOptions.ItemSaveConfirm)
		{
			// SaveExecuted runs the persistence, and AfterSaveExecuted then refills the list when
			// a save or delete leaves it empty or with one row.
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

			Manager.AfterSaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_AfterSaveExecuted);

			//On gère la mise à jour de la propriété d'instance EditingContentFormat correspondante.
			UIMessageSignatureView.ContentFormatProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIMessageSignature, UIMessageSignatureView, MessageContentFormat>>(ContentFormatProperty_Changing);
			// Changed copies the accepted format into EditingContentFormat, while Changing can
			// veto a switch to text before it happens.
			UIMessageSignatureView.ContentFormatProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<UIMessageSignature, UIMessageSignatureView, MessageContentFormat>>(ContentFormatProperty_Changed);

			//On associe le traitement de validation dans l'événement Validating de l'instance.
			UIMessageSignatureView.UIMessageSignatureViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<UIMessageSignature, UIMessageSignatureView>>(UIMessageSignatureViewInstance_Validating);
		}
		#endregion

		#region Initialisation
		/// <summary>
		/// <see cref="EditorModule.OnInitialized"/>
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "4", Justification = "Travail réalisé dans la méthode parente.")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "3", Justification = "Travail réalisé dans la méthode parente.")]
		public override void OnInitialized()
		{
			base.OnInitialized();
		}

		/// <summary>
		/// Chargement des données de l'écran.
		/// </summary>
		public void LoadMessageSignatures()
		{
			// Signatures are read once per call and rebuilt as new UI wrappers, so calling this
			// twice replaces the list rather than merging it.
			BusinessResult<List<MessageSignature>> result = this.InstanceFor<IMessageSignatureDataProviderBase>(UIMessageManager.messageSignatureDataProviderDescriptionInternal).GetMessageSignatures();
			if (CheckBusinessResult(result) && !result.Value.IsNullOrEmpty())
			{
				List<UIMessageSignature> messageSignaturesToLoad = new List<UIMessageSignature>();
				UIMessageSignature uiMessageSignature;
				foreach (MessageSignature item in result.Value)
				{
					uiMessageSignature = new UIMessageSignature();
					uiMessageSignature.MessageSignature = item;
					uiMessageSignature.ContentFormat = MessageContentFormat.Html;
					// A signature is shown as plain text only when it has text and no HTML; when
					// both are empty, or both are filled, it defaults to HTML.
					if (String.IsNullOrEmpty(item.ContentHtml) && !String.IsNullOrEmpty(item.ContentText))
					{
						uiMessageSignature.ContentFormat = MessageContentFormat.Text;
					}
					messageSignaturesToLoad.Add(uiMessageSignature);
				}

				// The default Guid is looked up after loading so that DefaultSignatureLib can find
				// a matching item in CurrentItems.
				this.CurrentEntities.LoadFrom(messageSignaturesToLoad);
				var uiDefaultMessageSignature = this.CurrentItems.FirstOrDefault(x => x.MessageSignature.IsDefault);
				if (uiDefaultMessageSignature != null)
				{
					this.DefaultSignatureGuid = uiDefaultMessageSignature.MessageSignature.Id;
				}
				// Selecting the first item gives the editor a current signature, because
				// validation reads CurrentItems.CurrentItem.
				this.CurrentItems.MoveCurrentToFirst();
			}
			else
			{
				// When the read fails or returns no signatures, a blank row is added so the screen
				// always has an item to edit.
				this.CurrentItems.AddDispatched();
			}
		}
		#endregion

		#region Propriétés d'instance
		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignaturesModule.DefaultSignatureGuid"/>.
		/// </summary>
		public static readonly ViewValueProperty<MessageSignaturesModule, Guid> DefaultSignatureGuidProperty = new ViewValueProperty<MessageSignaturesModule, Guid>("DefaultSignatureGuid", Guid.Empty);
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", MessageId = "Lanlavik.Windows.Data.ViewBase`1.GetValue<Lanlavik.Ressources.Messaging.Messaging.SignatureView,System.Guid>(Lanlavik.Windows.Data.Internal.ViewBase`1.ViewValueProperty<Lanlavik.Ressources.Messaging.MessageSignatures,!0,!1>)", Justification = "Travail réalisé dans la méthode parente.")]
		/// <summary>
		/// Guid de la signature par défaut.
		/// </summary>
		public Guid DefaultSignatureGuid
		{
			get { return this.GetValue(DefaultSignatureGuidProperty); }
			set { this.SetValue(DefaultSignatureGuidProperty, value); }
		}

		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignaturesModule.EditingContentFormat"/>.
		/// </summary>
		public static readonly ViewValueProperty<MessageSignaturesModule, MessageContentFormat> EditingContentFormatProperty = new ViewValueProperty<MessageSignaturesModule, MessageContentFormat>("EditingContentFormat", MessageContentFormat.Html);
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", MessageId = "Lanlavik.Windows.Data.ViewBase`1.GetValue<Lanlavik.Ressources.Messaging.Messaging.SignatureView,Lanlavik.Ressources.Messaging.Messaging.ContentFormat>(Lanlavik.Windows.Data.Internal.ViewBase`1.ViewValueProperty<Lanlavik.Ressources.Messaging.MessageSignatures,!0,!1>)", Justification = "Travail réalisé dans la méthode parente.")]
		/// <summary>
		/// Format du contenu de la signature en cours de saisie.
		/// </summary>
		public MessageContentFormat EditingContentFormat
		{
			get { return this.GetValue(EditingContentFormatProperty); }
			set { this.SetValue(EditingContentFormatProperty, value); }
		}

		/// <summary>
		/// Contient le HtmlEditorDocument pour fournir le document du contrôle HtmlEditor associé.
		/// </summary>
		public HtmlEditorDocument EditingDocument
		{ get; set; }
		#endregion

		#region Propriétés en lecture seule
		private static readonly string MessageSignatureNoneValue = FrameworkResources.Instance.GetString("Messaging.MessageSignaturesForm.NoneSignature");
		[SuppressMessage("Microsoft.Desing", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		/// <summary>
		/// Libellé de la signature par défaut.
		/// </summary>
		[DependOn("DefaultSignatureGuid")]
		[DependOn("CurrentItems[AnyItems].MessageSignature.Label")]		
		public string DefaultSignatureLib
		{
			get
			{
				string result = MessageSignatureNoneValue;
				// Guid.Empty means no default, and the label from resources is shown instead.
				if (!Equals(this.DefaultSignatureGuid, Guid.Empty))
				{
					// When DefaultSignatureGuid points at no loaded item, the none label is kept.
					var uiDefaultSignature = this.CurrentItems.FirstOrDefault(x => Equals(x.MessageSignature.Id, this.DefaultSignatureGuid));
					if (uiDefaultSignature != null)
					{
						result = uiDefaultSignature.MessageSignature.Label;
					}
				}
				return result;
			}
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignaturesModule.DeleteMessageSignatureCommand"/>.
		/// </summary>
		public static readonly ViewCommandProperty<MessageSignaturesModule> DeleteMessageSignatureCommandProperty = new ViewCommandProperty<MessageSignaturesModule>("DeleteMessageSignatureCommand", DeleteMessageSignatureCommandProperty_Execute);

		/// <summary>
		/// Traitement exécuté de la commande <see cref="MessageSignaturesModule.DeleteMessageSignatureCommand"/>.
		/// </summary>
		private static void DeleteMessageSignatureCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MessageSignaturesModule> e)
		{
			//On relance la supression de la demande de confirmation car on passe par un bouton personnalisé.
			if (DialogBox.ShowDeletingWarning() == MessageBoxResult.Yes)
			{
				// The command parameter must be a boxed Guid holding the signature Id; any other
				// type makes this cast throw.
				Guid messageSignatureId = (Guid)e.Parameter;

				//On commence l'edition pour ne faire passer le UIMessageSignature dans le cycle normal d'enregistrement.
				e.EntityView.CurrentItems.BeginEdit();
				// An unknown Id removes nothing, and the edit already begun stays open.
				UIMessageSignatureView uiMessageSignatureViewToRemove = e.EntityView.CurrentItems.FirstOrDefault(x => Equals(x.MessageSignature.Id, messageSignatureId));
				if (uiMessageSignatureViewToRemove != null)
				{
					e.EntityView.CurrentItems.Remove(uiMessageSignatureViewToRemove);
					// Removing the last signature adds a blank one, so the list is never left
					// empty.
					if (e.EntityView.CurrentItems.IsEmpty)
					{
						e.EntityView.CurrentItems.Add();
					}
				}
			}
		}

		/// <summary>
		/// Accès à <see cref="MessageSignaturesModule.DeleteMessageSignatureCommand"/>.
		/// </summary>
		public ViewCommand DeleteMessageSignatureCommand
		{
			get { return this.GetValue(DeleteMessageSignatureCommandProperty); }
		}
		#endregion

		#region Manager_Save
		private bool _isDeletingExistingSignatureWithSameName;

		/// <summary>
		/// <see cref="UIMessageManager.SaveExecuted"/>
		/// </summary>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			//On sort de l'enregistrement si la valeur n'a pas bien été mise à jour dans le contexte de données.
			if (!BindingHelper.UpdateSourceFromFocusedElement())
			{
				// A failed binding update fails the save and writes nothing, so the
				// last keystroke in the focused field is never lost or saved half way.
				e.Success = false;
				return;
			}

			if (this.DeletedEntities.Any())
			{
				// Only the first deleted entity is sent to the provider, so one save handles a
				// single deletion.
				MessageSignature signatureToDelete = this.DeletedEntities.First().MessageSignature;

				//Gestion du cas où la signature supprimée est celle qui est saisie (si l'on remplace une signature existante).
				if (this._isDeletingExistingSignatureWithSameName)
				{
					// In the replace case, the removed entity is the edited one; the item actually
					// deleted is the other entry with the same label and a different Id, found by
					// an ordinal, case-sensitive match.
					signatureToDelete = this.CurrentItems.First(x => string.Equals(x.MessageSignature.Label, signatureToDelete.Label, StringComparison.Ordinal) && !Equals(x.MessageSignature.Id, signatureToDelete.Id)).MessageSignature.Entity;
					// The flag is cleared at once so that a later, ordinary delete is not treated
					// as a replacement.
					this._isDeletingExistingSignatureWithSameName = false;
				}
				if (Equals(signatureToDelete.Id, this.DefaultSignatureGuid))
				{
					// The default Guid is cleared before the provider call, so DefaultSignatureLib
					// never looks for a removed item.
					this.DefaultSignatureGuid = Guid.Empty;
				}
				BusinessResult result = this.InstanceFor<IMessageSignatureDataProviderBase>(UIMessageManager.messageSignatureDataProviderDescriptionInternal).DeleteMessageSignature(signatureToDelete.Id);
				e.Success = CheckBusinessResult(result);
			}
			else if (this.AddedEntities.Any() || this.ModifiedEntities.Any())
			{
				List<MessageSignature> messageSignaturesToSave = new List<MessageSignature>();

				// Added entities come before modified ones, and only the first of them is saved in
				// this pass.
				MessageSignature messageToAddOrUpdate = this.AddedEntities.Concat(this.ModifiedEntities).First().MessageSignature;
				messageSignaturesToSave.Add(messageToAddOrUpdate);

				// Names match ordinally and case-sensitively, so "Work" and "work" do not count as
				// a clash.
				UIMessageSignatureView uiMessageSignatureToOverride = this.CurrentItems.FirstOrDefault(x => String.Equals(x.MessageSignature.Label, messageToAddOrUpdate.Label, StringComparison.Ordinal) && !Equals(x.MessageSignature.Id, messageToAddOrUpdate.Id));
				if (uiMessageSignatureToOverride != null 
					&& DialogBox.Confirm(ApplicationResources.Instance.GetString("Messaging.MessageSignaturesForm.OverrideExistingSignature")) == MessageBoxResult.Cancel)
				{
					// Cancelling the replacement confirmation fails the save and writes nothing.
					e.Success = false;
					return;
				}

				if (messageToAddOrUpdate.IsDefault && !Equals(this.DefaultSignatureGuid, messageToAddOrUpdate.Id))
				{
					var oldDefaultSignatureGuid = this.DefaultSignatureGuid;
					this.DefaultSignatureGuid = messageToAddOrUpdate.Id;

					//Gestion du cas où l'ancienne signature par défaut doit être mise à jour du flag IsDefault en disque.
					if (!Equals(oldDefaultSignatureGuid, Guid.Empty))
					{
						// The previous default must still be in CurrentItems, or First throws.
						UIMessageSignatureView oldDefaultMessageSignature = this.CurrentItems.First(x => Equals(x.MessageSignature.Id, oldDefaultSignatureGuid));
						// The old default's flag is reset without starting an edit, so it goes to
						// the provider in the same batch instead of showing up as a pending
						// modification.
						oldDefaultMessageSignature.MessageSignature.SetValueWithoutEdit(MessageSignatureView.IsDefaultProperty, false);
						messageSignaturesToSave.Add(oldDefaultMessageSignature.MessageSignature.Entity);
					}
				}
				else if (!messageToAddOrUpdate.IsDefault && Equals(this.DefaultSignatureGuid, messageToAddOrUpdate.Id))
				{
					// Unticking IsDefault on the current default leaves no default signature at
					// all.
					this.DefaultSignatureGuid = Guid.Empty;
				}

				BusinessResult result = this.InstanceFor<IMessageSignatureDataProviderBase>(UIMessageManager.messageSignatureDataProviderDescriptionInternal).AddMessageSignatures(new ReadOnlyCollection<MessageSignature>(messageSignaturesToSave));
				e.Success = CheckBusinessResult(result);

				//Si c'est un ajout, l'enregistrement a bien réussi et que l'on a remplacé une signature, on doit supprimer la signature existante du même nom.
				if (e.Success && uiMessageSignatureToOverride != null)
				{
					// This removal feeds DeletedEntities, so the next save pass deletes the
					// replaced signature through the flag handled above.
					this._isDeletingExistingSignatureWithSameName = true;
					this.CurrentItems.Remove(uiMessageSignatureToOverride);				
				}
			}
		}

		/// <summary>
		/// <see cref="UIMessageManager.AfterSaveExecuted"/>
		/// </summary>
		private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
		{
			//On ajoute une nouvelle ligne si en cours on avait plus une seule signature ou aucune.
			if (this.CurrentItems.Count == 0 || (DeletedEntities.Count == 1 && this.CurrentItems.Count == 1))
			{
				this.CurrentItems.AddDispatched();
			}
		}
		#endregion

		#region Gestion de la propriété d'instance EditingContentFormat
		private void ContentFormatProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIMessageSignature, UIMessageSignatureView, MessageContentFormat> e)
		{
			//Gestion de l'empêchement de la saisie HTML vers Texte seul.
			if (e.ProposedValue == MessageContentFormat.Text && e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
			{
				// HTML to text is blocked only for a user edit, and only when the helper rejects
				// the current document; changes made in code are never vetoed.
				e.CancelValue = !MessageHelper.ValidateContentFormatChange(this.EditingDocument.InnerHtml);
			}
		}

		private void ContentFormatProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIMessageSignature, UIMessageSignatureView, MessageContentFormat> e)
		{
			this.EditingContentFormat = e.CurrentValue;
		}
		#endregion

		#region Gestion de la validation de la propriété d'instance UIMessageSignatureView
		private void UIMessageSignatureViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIMessageSignature, UIMessageSignatureView> e)
		{
			//Gestion de l'utilisation de diverses sources pour obtenir les données saisies dans l'éditeur de message.
			if (CurrentItems.CurrentItem.ContentFormat == MessageContentFormat.Html && !String.Equals(CurrentItems.CurrentItem.MessageSignature.ContentHtml, this.EditingDocument.InnerHtml))
			{
				CurrentItems.CurrentItem.MessageSignature.BeginEdit();
				CurrentItems.CurrentItem.MessageSignature.ContentHtml = this.EditingDocument.InnerHtml;
				CurrentItems.CurrentItem.MessageSignature.ContentText = string.Empty;
			}
			else if (CurrentItems.CurrentItem.ContentFormat == MessageContentFormat.Text && !String.Equals(CurrentItems.CurrentItem.MessageSignature.ContentText, this.EditingDocument.InnerText))
			{
				// BeginEdit is called only when the editor content differs, so validating
				// unchanged content does not mark the item as modified.
				CurrentItems.CurrentItem.MessageSignature.BeginEdit();
				CurrentItems.CurrentItem.MessageSignature.ContentHtml = string.Empty;
				CurrentItems.CurrentItem.MessageSignature.ContentText = this.EditingDocument.InnerText;
			}

			//Les contrôles doivent s'effectuer avant le reformatage pour ne pas perdre la saisie utilisateur si le format HTML est utilisé avec uniquement des sauts de ligne par exemple.
			if (string.IsNullOrWhiteSpace(e.EntityView.MessageSignature.Label))
			{
				e.BusinessResult.AddError(BusinessErrorKinds.Message.SignatureNameRequired, ResourceTypes.Framework, "Messaging.MessageSignaturesForm.SignatureNameRequired");
			}

			// A signature made only of whitespace in both fields fails, whatever its format.
			if (string.IsNullOrWhiteSpace(e.EntityView.MessageSignature.ContentHtml) && string.IsNullOrWhiteSpace(e.EntityView.MessageSignature.ContentText))
			{
				e.BusinessResult.AddError(BusinessErrorKinds.Message.SignatureContentRequired, ResourceTypes.Framework, "Messaging.MessageSignaturesForm.SignatureContentRequired");
			}

			if (e.BusinessResult.IsSuccess)
			{
				//L'utilisateur clique sur Enregistrer alors que le HtmlEditor est en état d'édition.
				//Après traitement il ne doit plus être dans cet état des édition.
				CurrentItems.CurrentItem.IsContentEditing = false;
			}
		}
		#endregion
	}
}
