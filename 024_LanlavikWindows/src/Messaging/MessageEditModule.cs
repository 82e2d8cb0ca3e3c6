using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls.HtmlEditor;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.IO;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Type permettant d'éditer ou de créer l'instance d'un message.
	/// </summary>
	internal class MessageEditModule : UIItemModule<UIMessage, UIMessageView>
	{

		/// <summary>
		/// Nombre d'octets dans un mégaoctet.
		/// </summary>
		private const float BytesPerMegabyte = 1048576f;

		#region Proprietes





		#region PropriétésView

		/// <summary>
		/// Valeur identifiant la propriété DisplayMaskTo.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewValueProperty<MessageEditModule, bool> DisplayMaskToProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewValueProperty<MessageEditModule, bool>("DisplayMaskTo");
		/// <summary>
		/// Détermine si la zone "Copie masquée à" doit être affichée.
		/// </summary>
		public bool DisplayMaskTo
		{
			get { return GetValue(DisplayMaskToProperty); }
			set { SetValue(DisplayMaskToProperty, value); }
		}


		/// <summary>
		/// Valeur identifiant la propriété EditingContentFormat.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewValueProperty<MessageEditModule, MessageContentFormat> EditingContentFormatProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewValueProperty<MessageEditModule, MessageContentFormat>("EditingContentFormat", MessageContentFormat.Html);
		/// <summary>
		/// Permet d'obtenir ou de définir le format du message en cours d'édition (ce choix n'est pas persisté).
		/// </summary>
		public MessageContentFormat EditingContentFormat
		{
			get { return GetValue(EditingContentFormatProperty); }
			set { SetValue(EditingContentFormatProperty, value); }
		}


		#endregion PropriétésView


		#region PropriétésItemModule

		/// <summary>
		/// Contexte d'édition du message au sein du logiciel.
		/// </summary>
		public MessageEditContext EditingContext
		{
			get;
			set;
		}


		/// <summary>
		/// Instance du document HTML utilisé pour l'affichage du contenu et l'envoi du message.
		/// </summary>
		public HtmlEditorDocument EditingDocument
		{
			get;
			set;
		}


		/// <summary>
		/// Action à invoquer pour fermer le type d'édition en cours.
		/// </summary>
		public Action<Message, MessagingParameter> CloseMessageEditFormAction
		{
			get;
			set;
		}


		/// <summary>
		/// Action à invoquer pour effectuer la gestion de l'ensemble des destinataires du message.
		/// </summary>
		public Action<object, Collection<MessageUserBase>, Collection<MessageUserBase>, Collection<MessageUserBase>, ReceiverKind> OnGetReceiversAction
		{
			get;
			set;
		}


		/// <summary>
		/// Fonction à invoquer pour l'action juste avant l'envoi effectif du message.
		/// </summary>
		public Func<object, Message, BusinessResult> OnBeforeSendFunction
		{
			get;
			set;
		}


		/// <summary>
		/// Assistant de gestion du contenu spécifique du message.
		/// </summary>
		private MessageSpecificContentHelper SpecificContentHelper
		{
			get;
			set;
		}


		/// <summary>
		/// Permet de savoir si les zones de sélection des destinataires doivent être affichées.
		/// </summary>
		public bool DisplayReceiversSelectAreas
		{
			get
			{
				// When the receivers are calculated and an explanatory message is supplied, the
				// selection areas are hidden in favour of that message. In every other mode they
				// are shown.
				return (EditingContext != null
						&& (EditingContext.ReceiversSelectMode != ReceiversSelectMode.Calculated
							|| string.IsNullOrEmpty(EditingContext.ReceiversSelectModeMessage)));
			}
		}


		/// <summary>
		/// Obtient la rubrique rendant visible l'affichage des destinataires.
		/// </summary>
		/// <remarks>Si le type retourné est None, cela signifie que ces zones ne doivent pas être affichées.</remarks>
		public RightType ReceiversSelectAreasRightType
		{
			get
			{
				// None tells the view to hide the receiver areas whatever the user's rights are.
				if (!DisplayReceiversSelectAreas)
				{
					return RightType.None;
				}
				return UIMessageManager.RightManageMessageReceiversFunction.RightType;
			}
		}


		[DependOn("EditingContext.MessageParametersIds.Count")]
		public Visibility SelectMessagingParameterVisibility
		{
			get
			{
				// The account selector only appears when there is a real choice, meaning two or
				// more parameters.
				return BoolToVisibility(EditingContext != null && EditingContext.MessageParametersIds.Count > 1);
			}
		}



		[DependOn("CurrentItem.Message.Attachment.IsEmpty")]
		public Visibility AttachmentZoneVisibility
		{
			get
			{
				return BoolToVisibility(CurrentItem != null && CurrentItem.Message.Attachment.Any());
			}
		}

		#endregion PropriétésItemModule


		#endregion Proprietes







		#region Constructeurs

		static MessageEditModule()
		{
			// Set in the static constructor so that the title length limit applies to the shared
			// view property before any instance is used.
			MessageView.TitleProperty.MaxLength = 255;
		}


		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="MessageEditModule"/>.
		/// </summary>
		public MessageEditModule()
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{
			// These handlers are attached to static view properties from each instance's
			// constructor.
			MessagingParametersLookupModule.LookupEvents[UIMessageView.MessageParameterIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<MessageParametersLookupParam>>(MessagingParametersLookupModule_Initialize);
			UIMessageView.MessageParameterIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIMessage, UIMessageView, Guid>>(MessageParameterIdProperty_Changing);
			UIMessageView.MessageParameterIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<UIMessage, UIMessageView, Guid>>(MessageParameterIdProperty_Changed);
			UIMessageView.ContentFormatProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIMessage, UIMessageView, MessageContentFormat>>(ContentFormatProperty_Changing);
			UIMessageView.ContentFormatProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<UIMessage, UIMessageView, MessageContentFormat>>(ContentFormatProperty_Changed);
		}

		#endregion Constructeurs





		#region Gestion des evenements

		/// <summary>
		/// Evènement. Code à insérer pour l'initialisation de l'évènement 'Initialize' du lookup 'MessagingParametersLookup'.
		/// </summary>
		/// <param name="sender">Source de l'événement</param>
		/// <param name="e">Détail de l'événement</param>
		private void MessagingParametersLookupModule_Initialize(object sender, InitializeLookupModuleEventArgs<MessageParametersLookupParam> e)
		{
			// The lookup only offers the accounts listed in the editing context.
			foreach (var id in EditingContext.MessageParametersIds)
			{
				e.Params.ParameterIdList.Add(id);
			}
		}



		/// <summary>
		/// Cet événement est déclenché avant la modification de la valeur d'une propriété The Property "ContentFormat" from view "UIMessageView".
		/// </summary>
		/// <param name="sender">Source de l'événement. La terminaison automatique du code accepte seulement des évènement statiques ou des events de la classe déclarée.</param>
		/// <param name="e">Détail de l'événement</param>
		private void ContentFormatProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIMessage, UIMessageView, MessageContentFormat> e)
		{
			// The confirmation is only asked for changes made by the user toward text.
			// Programmatic changes, such as the one made when the account changes, go through
			// without a prompt.
			if (e.ProposedValue == MessageContentFormat.Text && e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
			{
				e.CancelValue = !MessageHelper.ValidateContentFormatChange(EditingDocument.InnerHtml);
			}
		}



		/// <summary>
		/// Cet événement est déclenché après la modification de la valeur d'une propriété. The Property "ContentFormat" from view "UIMessageView".
		/// </summary>
		/// <param name="sender">Source de l'événement. La terminaison automatique du code accepte seulement des évènement statiques ou des events de la classe déclarée.</param>
		/// <param name="e">Détail de l'événement</param>
		private void ContentFormatProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIMessage, UIMessageView, MessageContentFormat> e)
		{
			if (string.IsNullOrEmpty(EditingDocument.InnerHtml))
			{
				EditingContentFormat = e.CurrentValue;
				return;
			}
			// Switching to HTML, or content without specific data, only changes the editing
			// format. The document content is kept as it is.
			if (e.CurrentValue == MessageContentFormat.Html || (!SpecificContentHelper.HasSpecificContent))
			{
				EditingContentFormat = e.CurrentValue;
				return;
			}
			//Lorsque le contenu comporte des données spécifiques et que le format passe en texte, le contenu HTML est recalculé avant d'être rechargé.
			var newHtmlToLoad = SpecificContentHelper.GetNewHtmlContentForHtmlToTextFormatChange();
			EditingContentFormat = e.CurrentValue;
			EditingDocument.InnerHtml = newHtmlToLoad;
		}



		/// <summary>
		/// Cet événement est déclenché avant la modification de la valeur d'une propriété The Property "MessageParameterId" from view "UIMessageView".
		/// </summary>
		/// <param name="sender">Source de l'événement. La terminaison automatique du code accepte seulement des évènement statiques ou des events de la classe déclarée.</param>
		/// <param name="e">Détail de l'événement</param>
		private void MessageParameterIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIMessage, UIMessageView, Guid> e)
		{
			// An empty parameter Id clears the account and is accepted without any lookup.
			if (GuidHelper.IsNullOrEmpty(e.ProposedValue))
			{
				e.EntityView.MessagingAccountParameter = null;
				return;
			}
			var result = MessagingHelper.GetMessagingParameterByMessagingParameterId(e.ProposedValue, out var newAccount);
			CheckBusinessResult(result);
			// An Id that resolves to no account cancels the change, so MessageParameterId never
			// points to an account that could not be loaded.
			if (newAccount == null)
			{
				e.CancelValue = true;
				return;
			}
			// Only an HTML message whose new account denies HTML editing asks for confirmation.
			// The actual switch to text happens in the Changed handler.
			if (e.EntityView != null && e.EntityView.ContentFormat == MessageContentFormat.Html)
			{
				var htmlEditRight = MessagingHelper.GetHtmlEditRight(newAccount);
				if (htmlEditRight == RightType.ReadOnly)//Si le format d'envoi est basculé vers le format texte, demander confirmation pour supprimer le contenu html existant.
				{
					e.CancelValue = !MessageHelper.ValidateContentFormatChange(EditingDocument.InnerHtml);
				}
			}
			// The account is attached only when the change was not cancelled, so
			// MessagingAccountParameter stays consistent with MessageParameterId.
			if (!e.CancelValue)
			{
				e.EntityView.MessagingAccountParameter = newAccount;
			}
		}



		/// <summary>
		/// Cet événement est déclenché après la modification de la valeur d'une propriété. The Property "MessageParameterIdProperty" from view "UIMessageView".
		/// </summary>
		/// <param name="sender">Source de l'événement. La terminaison automatique du code accepte seulement des évènement statiques ou des events de la classe déclarée.</param>
		/// <param name="e">Détail de l'événement</param>
		private void MessageParameterIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIMessage, UIMessageView, Guid> e)
		{
			// After an account change, an HTML message is forced to text unless the new rights
			// allow full HTML creation. The change is applied through the view, so ContentFormat's
			// own handlers run.
			if (e.EntityView != null && e.EntityView.ContentFormat == MessageContentFormat.Html && e.EntityView.HtmlEditRight != RightType.All)
			{
				// BeginEdit is called first so that the format change is recorded in the current
				// edit.
				e.EntityView.BeginEdit();
				e.EntityView.ContentFormat = MessageContentFormat.Text;
			}
		}

		#endregion Gestion des evenements






		#region Commandes

		#region AddSignatureCommand

		/// <summary>
		/// Accède à la valeur identifiant la propriété AddSignatureCommand.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule> AddSignatureCommandProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule>("AddSignatureCommand",
				AddSignatureCommandProperty_Execute);


		/// <summary>
		/// Permet d'ajouter une signature à la fin du message actif.
		/// </summary>
		public ViewCommand AddSignatureCommand
		{
			get { return GetValue(AddSignatureCommandProperty); }
		}

		private static void AddSignatureCommandProperty_Execute(object sender, Data.PropertyDescription.ViewCommandExecutedEventArgs<MessageEditModule> e)
		{
			// BeginEdit is called on the message before the signature is inserted, so the
			// insertion belongs to the current edit.
			e.EntityView.CurrentItem.Message.BeginEdit();
			if (!(e.Parameter is MessageSignature messageSignature))
			{
				throw new InvalidOperationException($"Le paramètre communiqué pour l'ajout d'une signature est d'un type différent de celui attendu, MessageSignature : {e.Parameter.GetType()?.FullName}");
			}
			// The signature is inserted in the message's current format, so a text message
			// receives a text rendering of it.
			e.EntityView.SpecificContentHelper.AddMessageSignature(messageSignature, e.EntityView.CurrentItem.ContentFormat);

			//L'appel à cette méthode permet d'initialiser la table des balises html constituée au sein de la classe ReplaceableTags
			//C'est cette table qui définit quels sont les 'keyword' qui seront  remplacés.
			e.EntityView.EditingDocument.ParsingHelper.GetHtmlContentFollowingContentFormat(messageSignature, e.EntityView.CurrentItem.ContentFormat);
		}

		#endregion AddSignatureCommand






		#region AddFileCommand

		/// <summary>
		/// Accède à la valeur identifiant la propriété AddFileCommand.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule> AddFileCommandProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule>("AddFileCommand",
				AddFileCommandProperty_Execute);


		/// <summary>
		/// Permet d'ajouter un fichier à la liste des pièces jointes du message.
		/// </summary>
		public ViewCommand AddFileCommand
		{
			get { return GetValue(AddFileCommandProperty); }
		}

		private static void AddFileCommandProperty_Execute(object sender, Data.PropertyDescription.ViewCommandExecutedEventArgs<MessageEditModule> e)
		{
			e.EntityView.CurrentItem.Message.Attachment.BeginEdit();
			var fileBox = FileDialog.SelectFile("", true, "IO.FileDialog.SelectFileTitle", null);
			// A cancelled dialog or an empty selection ends the command. CheckBusinessResult still
			// receives the dialog result, so any error it carries is reported.
			if (!fileBox.IsSuccess || EnumerableHelper.IsNullOrEmpty(fileBox.Value))
			{
				e.EntityView.CheckBusinessResult(fileBox);
				return;
			}
			// The running total starts from the attachments already present, so the total limit
			// covers old and new files together. Sizes are in megabytes: a 3,145,728-byte file
			// counts as 3.0.
			var totalSize = 0.0f;
			var filesToAdd = fileBox.Value;
			var businessResult = new BusinessResult();
			foreach (var att in e.EntityView.CurrentItem.Message.Attachment)
			{
				var size = new FileInfo(att.Path).Length / BytesPerMegabyte;
				totalSize = totalSize + size;
			}
			// A single selected file reports its own violation as-is, with no regrouping.
			if (filesToAdd.Count() == 1)
			{
				businessResult.Merge(e.EntityView.AddSingleFile(filesToAdd.ElementAt(0), ref totalSize));
				e.EntityView.CheckBusinessResult(businessResult);
				return;
			}
			//Dans le cas où l'utilisateur a sélectionné plusieurs fichiers à l'ajout des pièces joints, le traitement consiste à mettre à jour la liste des noms de fichiers problématiques, de détecter éventuellement les problèmes liés à la demande d'ajout de plusieurs pièces jointes et de lever une erreur unique au niveau du résultat applicatif global.
			var malformedFileName = new List<string>();
			foreach (var path in filesToAdd)
			{
				var size = new FileInfo(path).Length / BytesPerMegabyte;
				// Files are added one by one, and each accepted file raises totalSize. A later
				// file can therefore be rejected for the total size while an earlier one was
				// accepted. The order of the selection decides which files get in.
				var business = e.EntityView.AddSingleFile(path, ref totalSize);
				if (!business.IsSuccess)
				{
					malformedFileName.Add(System.IO.Path.GetFileName(path));
					businessResult.Merge(business);
				}
			}
			// In the multi-file path, the per-file size violations are dropped. They are replaced
			// by a single error that lists every rejected file name, so the user sees one message
			// instead of one per file.
			if (!businessResult.IsSuccess)
			{
				//Il faut supprimer les violations qui concernent la limite de taille dans le cas où des fichiers incorrects ont déjà été supprimés.
				foreach (var violation in businessResult.Violations.ToList())
				{
					if (violation.ErrorKind == BusinessErrorKinds.Message.SizeFileTooLarge || violation.ErrorKind == BusinessErrorKinds.Message.TotalSizeFilesTooLarge)
					{
						businessResult.Violations.Remove(violation);
					}
				}

				// With exactly one rejected file, the single-file resource is used. With two or
				// more, the list resource is used. Both are reported under SizeFileTooLarge, even
				// when the real cause was the total size.
				if (malformedFileName.Count == 1)
				{
					var fileName = malformedFileName.ElementAt(0);
					businessResult.AddError(BusinessErrorKinds.Message.SizeFileTooLarge, ResourceTypes.Common, "Messaging.MessageEditForm.SimpleMailAttachmentError", fileName);
				}
				else if (malformedFileName.Count > 1)
				{
					// Builds the quoted, comma-separated list of rejected names. For example,
					// a.pdf and b.zip give "a.pdf, b.zip": the opening quote goes before the first
					// name and the closing quote after the loop.
					var fileNames = string.Empty;
					foreach (var t2 in malformedFileName.ToList())
					{
						if (string.IsNullOrEmpty(fileNames))
						{
							fileNames = fileNames + "\"" + t2;
						}
						else
						{
							fileNames = fileNames + ", " + t2;
						}
					}
					fileNames += "\"";
					businessResult.AddError(BusinessErrorKinds.Message.SizeFileTooLarge, ResourceTypes.Common, "Messaging.MessageEditForm.MailAttachmentError", fileNames);
				}
			}
			e.EntityView.CheckBusinessResult(businessResult);
		}





		#endregion AddFileCommand






		#region DeleteFileCommand

		/// <summary>
		/// Accède à la valeur identifiant la propriété DeleteFileCommand.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule> DeleteFileCommandProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule>("DeleteFileCommand",
				DeleteFileCommandProperty_Execute);


		/// <summary>
		/// Permet de supprimer un fichier à la liste des pièces jointes du message.
		/// </summary>
		public ViewCommand DeleteFileCommand
		{
			get { return GetValue(DeleteFileCommandProperty); }
		}

		private static void DeleteFileCommandProperty_Execute(object sender, Data.PropertyDescription.ViewCommandExecutedEventArgs<MessageEditModule> e)
		{
			// The attachment is matched on its full path rather than its label. Two files with the
			// same name from different folders therefore stay distinct.
			var fileName = e.Parameter as string;
			e.EntityView.CurrentItem.Message.Attachment.BeginEdit();
			if (!Lanlavik.StringHelper.IsNullOrEmpty(fileName))
			{
				var attachmentToRemove = e.EntityView.CurrentItem.Message.Attachment.FirstOrDefault(x => Equals(x.Path, fileName));
				if (attachmentToRemove != null)
				{
					e.EntityView.CurrentItem.Message.Attachment.Remove(attachmentToRemove);
				}
			}
		}

		#endregion DeleteFileCommand




		#region OpenFileCommand

		/// <summary>
		/// Accède à la valeur identifiant la propriété OpenFileCommand.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule> OpenFileCommandProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule>("OpenFileCommand",
				OpenFileCommandProperty_Execute);


		/// <summary>
		/// Permet d'ouvrir un fichier en pièce jointe du message.
		/// </summary>
		public ViewCommand OpenFileCommand
		{
			get { return GetValue(OpenFileCommandProperty); }
		}

		private static void OpenFileCommandProperty_Execute(object sender, Data.PropertyDescription.ViewCommandExecutedEventArgs<MessageEditModule> e)
		{
			// A null, non-string or empty parameter, or a file that no longer exists on disk, does
			// nothing.
			if (!(e.Parameter is string filename) || string.IsNullOrEmpty(filename))
			{
				return;
			}
			if (File.Exists(filename))
			{
				// Opens the file with the program the system associates with it.
				Process.Start(filename);
			}
		}

		#endregion OpenFileCommand





		#region SaveMessageModelCommand


		/// <summary>
		/// Accède à la valeur identifiant la propriété SaveMessageModelCommand.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule> SaveMessageModelCommandProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule>("SaveMessageModelCommand",
				SaveMessageModelCommandProperty_Execute);


		/// <summary>
		/// Permet d'enregistrer un modèle à partir d'un message.
		/// </summary>
		public ViewCommand SaveMessageModelCommand
		{
			get { return GetValue(SaveMessageModelCommandProperty); }
		}

		private static void SaveMessageModelCommandProperty_Execute(object sender, Data.PropertyDescription.ViewCommandExecutedEventArgs<MessageEditModule> e)
		{
			var form = new MessageModelSaveForm();
			form.SpecificButtonDescriptions.Add(new DialogButtonDescription
			{
				Button = DialogHostFlags.Custom1,
				Content = FrameworkResources.Instance.GetString("Messaging.MessageModelForm.SaveButton"),
				WindowDialogResult = true
			});
			form.SpecificButtonDescriptions.Add(new DialogButtonDescription
			{
				Button = DialogHostFlags.Cancel
			});
			form.MessageModelLabel = e.EntityView.CurrentItem.LastMessageModelLabel;

			var result = form.ShowDialog(DialogHostButton.Specific);
			if (result != DialogResult.Custom1)
			{
				return;
			}

			// The model is built from a fresh message that only has the title, finalized from the
			// editor. Recipients and attachments are never part of a model.
			var currentMessage = new Message() { Title = e.EntityView.CurrentItem.Message.Title };
			e.EntityView.FinalizeMessageEditingProcess(ref currentMessage);

			var idToUse = Guid.Empty;

			var businessMessageModelResult = e.EntityView.InstanceFor<IMessageModelDataProviderBase>(UIMessageManager.messageModelDataProviderDescriptionInternal).GetMessageModel(form.MessageModelLabel);

			// A new label gets a new Id. An existing non-default model is overwritten only after
			// confirmation. A default model is never replaced and raises an error instead. In
			// every refused case idToUse stays empty and nothing is saved.
			if (e.EntityView.CheckBusinessResult(businessMessageModelResult))
			{
				if (businessMessageModelResult.Value == null)
				{
					idToUse = Guid.NewGuid();
				}
				else
				{
					if (!businessMessageModelResult.Value.IsDefault)
					{
						var confirmationResult = DialogBox.Confirm(ApplicationResources.Instance.GetString("Messaging.MessageModelForm.OverwriteModelConfirm"));
						if (confirmationResult == MessageBoxResult.OK)
						{
							idToUse = businessMessageModelResult.Value.Id;
						}
					}
					else
					{
						e.EntityView.CheckBusinessError(BusinessErrorKinds.Message.DeleteModelNotPossible, ResourceTypes.Common, "Messaging.MessageModelForm.DeleteModelNotPossible");
					}
				}
			}

			if (!GuidHelper.IsNullOrEmpty(idToUse))
			{
				var provider = e.EntityView.InstanceFor<IMessageModelDataProviderBase>(UIMessageManager.messageModelDataProviderDescriptionInternal);
				var newMessageModel = new MessageModel()
				{
					Id = idToUse,
					Label = form.MessageModelLabel,
					Title = currentMessage.Title,
					Content = e.EntityView.CurrentItem.ContentFormat == MessageContentFormat.Html ? currentMessage.ContentHtml : currentMessage.ContentText,
					IsDefault = false,
					IsHtml = e.EntityView.CurrentItem.ContentFormat == MessageContentFormat.Html
				};
				var businessResult = provider.AddMessageModel(newMessageModel);
				if (e.EntityView.CheckBusinessResult(businessResult))
				{
					// BeginEdit is called only when no edit is running, so an edit already in
					// progress is not started again.
					if (!e.EntityView.CurrentItem.IsEditing)
					{
						e.EntityView.CurrentItem.BeginEdit();
					}
					e.EntityView.CurrentItem.LastMessageModelLabel = form.MessageModelLabel;
				}
			}
		}




		#endregion SaveMessageModelCommand




		#region LoadMessageModelCommand

		/// <summary>
		/// Accède à la valeur identifiant la propriété LoadMessageModelCommand.
		/// </summary>
		public static readonly Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule> LoadMessageModelCommandProperty =
			new Data.Internal.ViewBase<Data.ItemOfEntity<UIMessage>>.ViewCommandProperty<MessageEditModule>("LoadMessageModelCommand",
				LoadMessageModelCommandProperty_Execute);


		/// <summary>
		/// Permet d'initialiser un nouvel le message courant à partir d'un modèle de message existant.
		/// </summary>
		public ViewCommand LoadMessageModelCommand
		{
			get { return GetValue(LoadMessageModelCommandProperty); }
		}

		private static void LoadMessageModelCommandProperty_Execute(object sender, Data.PropertyDescription.ViewCommandExecutedEventArgs<MessageEditModule> e)
		{
			var businessResult = e.EntityView.InstanceFor<IMessageModelDataProviderBase>(UIMessageManager.messageModelDataProviderDescriptionInternal).GetMessageModels();
			// A failed lookup and an empty model list both end in the same "no models" warning,
			// before the picker is opened.
			if (!e.EntityView.CheckBusinessResult(businessResult) || EnumerableHelper.IsNullOrEmpty<MessageModel>(businessResult.Value))
			{
				DialogBox.Warning(ApplicationResources.Instance.GetString("Messaging.MessageModelForm.NoneModels"));
				return;
			}
			var model = new MessageModelForm().ShowDialog(e.EntityView);
			if (model == null)
			{
				return;
			}

			// A confirmation is asked only if a title or some content would be lost. A message
			// with only attachments is overwritten silently.
			if (!string.IsNullOrEmpty(e.EntityView.CurrentItem.Message.Title) || !string.IsNullOrEmpty(e.EntityView.CurrentItem.Message.ContentHtml) || !string.IsNullOrEmpty(e.EntityView.CurrentItem.Message.ContentText))
			{
				var confirmResult = DialogBox.Confirm(ApplicationResources.Instance.GetString("Messaging.MessageEditForm.OverwriteMessageConfirm"));
				if (confirmResult != MessageBoxResult.OK)
				{
					return;
				}
			}
			e.EntityView.CurrentItem.Message.BeginEdit();
			// Loading a model always removes the current attachments.
			e.EntityView.CurrentItem.Message.Attachment.Clear();

			e.EntityView.CurrentItem.Message.Title = model.Title;
			e.EntityView.CurrentItem.LastMessageModelLabel = model.Label;
			// With full HTML rights the editor is put in HTML mode before loading. A text model is
			// set as inner text, so it is not parsed as markup.
			if (e.EntityView.CurrentItem.HtmlEditRight == RightType.All)
			{
				e.EntityView.EditingContentFormat = MessageContentFormat.Html;
				if (model.IsHtml)
				{
					e.EntityView.EditingDocument.InnerHtml = model.Content;
				}
				else
				{
					e.EntityView.EditingDocument.InnerText = model.Content;
				}
			}
			else
			{
				// Without HTML rights, an HTML model is converted to text by the editor after a
				// warning, instead of being loaded as markup.
				if (model.IsHtml)
				{
					DialogBox.Warning(ApplicationResources.Instance.GetString("Messaging.MessageEditForm.HtmlNotAllowed"));
					var messageHtmlContent = new TextOrHtmlContentElement()
					{
						ContentHtml = model.Content
					};
					e.EntityView.EditingDocument.UpdateEditorContent(messageHtmlContent, MessageContentFormat.Text);
				}
				else
				{
					e.EntityView.EditingDocument.InnerText = model.Content;
				}
			}
		}



		#endregion LoadMessageModelCommand


		#endregion Commandes













		#region Methodes privées

		/// <summary>
		/// Charge un nouveau sur la base du message passé en paramètre.
		/// </summary>
		/// <param name="initialMessage">Lien associé au nouveau message.</param>
		/// <remarks>L'état du message est calculé sur la base d'une version éditable. Il faut appeler la méthode <see cref="Manager.SaveExecutedDefault(object)" /> pour valider l'édition.</remarks>
		public void LoadNewMessage(Message initialMessage)
		{
			Requires.NotNull(initialMessage, "initialMessage");
			var innerMessage = new UIMessage();
			// The initial message is deep-copied, so the caller's instance is not changed by the
			// editing. Its recipients are cleared on the copy and rebuilt below from the original
			// lists.
			innerMessage.Message = CloneableManager.DeepCopy<Message>(initialMessage);
			innerMessage.Message.To.Clear();
			innerMessage.Message.CarbonCopy.Clear();
			innerMessage.Message.BlindCarbonCopy.Clear();
			MessagingParameter account = null;
			var idDefaultForcedParameter = Guid.Empty;
			// With no default parameter, the format is HTML. With a default parameter whose
			// account is not found, the format keeps the UIMessage default, and the Id is still
			// set below.
			if (EditingContext.MessageParametersDefaultId == null)
			{
				innerMessage.ContentFormat = MessageContentFormat.Html;
			}
			else
			{
				idDefaultForcedParameter = EditingContext.MessageParametersDefaultId.Value;
				CheckBusinessResult(MessagingHelper.GetMessagingParameterByMessagingParameterId(idDefaultForcedParameter, out account));
				if (account != null)
				{
					var htmlEditRight = MessagingHelper.GetHtmlEditRight(account);
					// Only full HTML creation rights keep HTML. Any lower right gives text.
					innerMessage.ContentFormat = htmlEditRight == RightType.All ? MessageContentFormat.Html : MessageContentFormat.Text;
				}
			}
			//Le fait d'appeler la méthode Manager.MoveCurrentTo est la seule manière d'enrichir la collection Current.
			//En appelant cette méthode on est sûr également de déclencher le fait de remplacer la collection 'Default'
			//par l'instance en cours.
			Manager.MoveCurrentTo(innerMessage);
			// BeginEdit must follow MoveCurrentTo, because CurrentItem only refers to the new
			// message after that call.
			CurrentItem.BeginEdit();
			CurrentItem.MessageParameterId = idDefaultForcedParameter;
			CurrentItem.MessagingAccountParameter = account;
			// Receivers come from initialMessage and not from the copy, whose lists were cleared.
			UpdateCurrentMessageReceivers(initialMessage.To, initialMessage.CarbonCopy, initialMessage.BlindCarbonCopy);
		}



		/// <summary>
		/// Permet d'initialiser le contenu du document d'édition en appelant le service adéquat.
		/// </summary>
		public void InitializeEditingDocument()
		{
			// The helper is created before any content is loaded. Handlers such as
			// ContentFormatProperty_Changed rely on it.
			SpecificContentHelper = new MessageSpecificContentHelper(EditingDocument);
			EditingContentFormat = CurrentItem.ContentFormat;
			var messageHtmlContentToLoad = this.EditingDocument.ParsingHelper.GetHtmlContentFollowingContentFormat(CurrentItem.Message.UpdatingEntity, CurrentItem.ContentFormat);
			string signatureHtmlContentToLoad = null;
			if (EditingContext.DefaultSignature)
			{
				var messageSignature = GetDefaultMessageSignature();
				if (messageSignature != null)
				{
					signatureHtmlContentToLoad = this.EditingDocument.ParsingHelper.GetHtmlContentFollowingContentFormat(messageSignature, CurrentItem.ContentFormat);
				}
			}
			string htmlContentToLoad;
			// Content is only combined when there is a signature, or when this is a reply with
			// existing content. In every other case the message content is used as-is.
			if ((!string.IsNullOrEmpty(signatureHtmlContentToLoad))
				|| (EditingContext.IsMailReply && (!string.IsNullOrEmpty(messageHtmlContentToLoad))))
			{
				htmlContentToLoad = MessageSpecificContentHelper.GetHtmlContentToLoad(messageHtmlContentToLoad, EditingContext.IsMailReply, signatureHtmlContentToLoad);
			}
			else
			{
				htmlContentToLoad = messageHtmlContentToLoad;
			}
			// Empty content leaves the document untouched. The cursor is still moved to the start.
			if (!string.IsNullOrEmpty(htmlContentToLoad))
			{
				this.EditingDocument.InnerHtml = htmlContentToLoad;
			}
			this.EditingDocument.MoveCursor(HtmlContentLocation.AtBegin);
		}




		/// <summary>
		/// Permet d'obtenir l'instance de la signature à prendre en compte pour l'utilisateur dans le contexte actuel.
		/// </summary>
		public MessageSignature GetDefaultMessageSignature()
		{
			MessageSignature signature = null;
			var signatureDataProvider = InstanceFor<IMessageSignatureDataProviderBase>(UIMessageManager.messageSignatureDataProviderDescriptionInternal);
			var defaultMessageSignatureResult = signatureDataProvider.GetMessageSignatureDefault();
			// A failed lookup and a missing default both give null, which means no signature is
			// added.
			if (CheckBusinessResult(defaultMessageSignatureResult) && defaultMessageSignatureResult.Value != null)
			{
				signature = defaultMessageSignatureResult.Value;
			}
			return signature;
		}


		/// <summary>
		/// Gère l'affichage de la fenêtre pour gérer les destinataires.
		/// </summary>
		public void ManageReceiversManagingProjectWindow(ReceiverKind receiverKind, Collection<MessageUserBase> receiversToCollection, Collection<MessageUserBase> receiversCopyToCollection, Collection<MessageUserBase> receiversMaskToCollection)
		{
			Requires.NotNull(receiversToCollection, "receiversToCollection");
			Requires.NotNull(receiversCopyToCollection, "receiversCopyToCollection");
			Requires.NotNull(receiversMaskToCollection, "receiversMaskToCollection");
			// The action fills the three collections in place. The displayed receivers are then
			// rebuilt from the updated collections.
			OnGetReceiversAction.Invoke(this, receiversToCollection, receiversCopyToCollection, receiversMaskToCollection, receiverKind);
			UpdateCurrentMessageReceivers(receiversToCollection, receiversCopyToCollection, receiversMaskToCollection);
		}



		/// <summary>
		/// Permet d'envoyer le message en faisant appel au service du même nom.
		/// </summary>
		/// <param name="receiversToCollection">Ensemble des destinataires du message de type 'To'.</param>
		/// <param name="receiversCopyToCollection">Ensemble des destinataires du message de type 'Copie à'.</param>
		/// <param name="receiversMaskToCollection">Ensemble des destinataires du message de type 'Copie masquée à'.</param>
		public void SendMessage(IEnumerable<Receiver> receiversToCollection, IEnumerable<Receiver> receiversCopyToCollection, IEnumerable<Receiver> receiversMaskToCollection)
		{
			Requires.NotNull(receiversToCollection, "receiversToCollection");
			Requires.NotNull(receiversCopyToCollection, "receiversCopyToCollection");
			Requires.NotNull(receiversMaskToCollection, "receiversMaskToCollection");
			// The edit is saved before the copy is made, so the message sent reflects the
			// validated state.
			Manager.SaveExecutedDefault(this);
			// A deep copy is used so that replacing the recipients and the content does not affect
			// the edited entity.
			var mainMessage = CloneableManager.DeepCopy<Message>(CurrentItem.Message.Entity);
			FinalizeMessageEditingProcess(ref mainMessage);
			mainMessage.To.Clear();
			foreach (var receiver in receiversToCollection)
			{
				mainMessage.To.Add(receiver);
			}
			mainMessage.CarbonCopy.Clear();
			foreach (var receiver in receiversCopyToCollection)
			{
				mainMessage.CarbonCopy.Add(receiver);
			}
			mainMessage.BlindCarbonCopy.Clear();
			foreach (var receiver in receiversMaskToCollection)
			{
				mainMessage.BlindCarbonCopy.Add(receiver);
			}
			// Custom mode hands the message back to the caller without the before-send check and
			// without sending it.
			if (EditingContext.SendMode == SendMode.Custom)
			{
				CloseMessageEditFormAction.Invoke(mainMessage, null);
				return;
			}
			if (CheckBusinessResult(OnBeforeSendFunction.Invoke(this, mainMessage)))
			{
				// A mail-server account that displays the messaging window returns the message and
				// the account to the caller after a context check. Any other account sends
				// directly, and the caller then receives the message with no account.
				if (CurrentItem.MessagingAccountParameter.AccountType == AccountType.LanlavikActiveMail
					&& CurrentItem.MessagingAccountParameter.DisplayMessagingWindows)
				{
					if (CheckBusinessResult(MessageManager.CheckSendMailContext(mainMessage, CurrentItem.MessagingAccountParameter)))
					{
						CloseMessageEditFormAction.Invoke(mainMessage, CurrentItem.MessagingAccountParameter);
					}
				}
				else if (CheckBusinessResult(MessageManager.SendMail(mainMessage, CurrentItem.MessagingAccountParameter)))
				{
					CloseMessageEditFormAction.Invoke(mainMessage, null);
				}
			}
		}






		/// <summary>
		/// Initialiser le message final en fonction du message en cours d'édition.
		/// </summary>
		/// <param name="finalMessage">Message final.</param>
		private Message FinalizeMessageEditingProcess(ref Message finalMessage)
		{
			Requires.NotNull(finalMessage, "finalMessage");
			var newHtmlContentToSave = string.Empty;
			// Empty editor content leaves the saved content empty, and the specific-content tags
			// are only handled when the HTML is not empty.
			if (!string.IsNullOrEmpty(EditingDocument.InnerHtml))
			{
				newHtmlContentToSave = HtmlContentParsingHelper.UpdateHtmlContentImageTagAttributes(EditingDocument.InnerHtml);
				//Il est possible qu'il n'y ait pas de drapeau de données spécifiques dans le cas où :
				//1. Aucun contenu HTML n'est présent
				//2. Aucune données spécifiques n'est présente dans le Html
				if (SpecificContentHelper.HasSpecificContent)
				{
					// The specific-content markers are removed from the copy that is saved, not
					// from the editor.
					MessageSpecificContentHelper.RemoveSpecificContentTags(ref newHtmlContentToSave);
				}
			}
			EditingDocument.ParsingHelper.UpdateContent(finalMessage, newHtmlContentToSave, CurrentItem.ContentFormat);
			return finalMessage;
		}






		/// <summary>
		/// Permet d'ajouter une pièce jointe au message de façon individuelle.
		/// </summary>
		/// <param name="path">Le chemin du fichier à joindre.</param>
		/// <param name="totalSize">Taille totale des pièces jointes.</param>
		/// <returns>Le résultat applicatif de l'ajout de la pièce jointe.</returns>
		private BusinessResult AddSingleFile(string path, ref float totalSize)
		{
			Requires.NotNullOrEmpty(path, "path");
			var result = new BusinessResult();
			// Divides the byte length by 1,048,576 to get megabytes, so it can be compared with
			// the configured limits. For example, 5,242,880 bytes gives 5.0.
			var size = new FileInfo(path).Length / BytesPerMegabyte;
			// The per-file limit is checked first. A file over that limit is reported only as too
			// large, never as exceeding the total.
			if (size > UIMessageManager.AttachmentMaxSize)
			{
				result.AddError(BusinessErrorKinds.Message.SizeFileTooLarge, ResourceTypes.Common, "Messaging.MessageEditForm.SizeFileTooLarge");
			}
			else
			{
				// The total is only increased when the file is actually added. A rejected file
				// leaves totalSize unchanged for the next candidate.
				if ((size + totalSize) > UIMessageManager.AllAttachmentsMaxSize)
				{
					result.AddError(BusinessErrorKinds.Message.TotalSizeFilesTooLarge, ResourceTypes.Common, "Messaging.MessageEditForm.TotalSizeFileTooLarge");
				}
				else
				{
					totalSize = totalSize + size;
					var messageAttachment = new MessageAttachment() { Label = System.IO.Path.GetFileName(path), Path = path };
					CurrentItem.Message.Attachment.AddEntity(messageAttachment);
				}
			}
			return result;
		}



		/// <summary>
		/// Permet de mettre à jour les destinataires actuellement en cours d'utilisation au sein de l'interface utilisateur.
		/// </summary>
		/// <param name="receiversToCollection">Ensemble des destinataires du message de type 'To'.</param>
		/// <param name="receiversCopyToCollection">Ensemble des destinataires du message de type 'Copie à'.</param>
		/// <param name="receiversMaskToCollection">Ensemble des destinataires du message de type 'Copie masquée à'.</param>
		private void UpdateCurrentMessageReceivers(IEnumerable<MessageUserBase> receiversToCollection, IEnumerable<MessageUserBase> receiversCopyToCollection, IEnumerable<MessageUserBase> receiversMaskToCollection)
		{
			Requires.NotNull(receiversToCollection, "receiversToCollection");
			Requires.NotNull(receiversCopyToCollection, "receiversCopyToCollection");
			Requires.NotNull(receiversMaskToCollection, "receiversMaskToCollection");
			// Each list is cleared and refilled, so calling this again replaces the receivers
			// instead of adding to them.
			CurrentItem.ToDisplayed.Clear();
			foreach (var res in receiversToCollection)
			{
				UpdateMessageReceiverUnknownCacheIfNeeded(res);
				CurrentItem.ToDisplayed.Add(res.Id);
			}
			CurrentItem.CarbonCopyDisplayed.Clear();
			foreach (var amc in receiversCopyToCollection)
			{
				UpdateMessageReceiverUnknownCacheIfNeeded(amc);
				CurrentItem.CarbonCopyDisplayed.Add(amc.Id);
			}
			CurrentItem.BlindCarbonCopyDisplayed.Clear();
			// The blind-copy area is shown only when there is at least one blind-copy receiver. It
			// is evaluated before the loop, on the collection as passed.
			DisplayMaskTo = receiversMaskToCollection.Any();
			foreach (var amc in receiversMaskToCollection)
			{
				UpdateMessageReceiverUnknownCacheIfNeeded(amc);
				CurrentItem.BlindCarbonCopyDisplayed.Add(amc.Id);
			}
		}


		/// <summary>
		/// Permet de mettre à jour la table des destinataires inconnus de l'utilisateur sous certaines conditions.
		/// </summary>
		/// <param name="receiver">L'instance du destinataire inconnu du message à ajouter à la table.</param>
		private void UpdateMessageReceiverUnknownCacheIfNeeded(MessageUserBase receiver)
		{
			Requires.NotNull(receiver, "receiver");
			var currentUIReceivers = InstanceFor<IMessageReceiverDataProviderBase>(UIMessageManager.messageReceiverDataProviderDescriptionInternal);
			var receiverResult = currentUIReceivers.GetReceiver(receiver.Id);
			CheckBusinessResult(receiverResult);
			// A receiver known to the user's receiver provider never goes into the
			// unknown-receivers table. Only receivers that provider cannot resolve are tracked
			// there.
			if (receiverResult.Value != null)
			{
				return;
			}
			var messageReceiver = receiver as Receiver;
			var receiverUnknowns = InstanceFor<MessageReceiverUnknownDataProvider>(MessageReceiverUnknownDataProvider.DefaultDescription);
			var messageReceiverUnknown = receiverUnknowns.GetReceiver(messageReceiver.Id);
			if (messageReceiverUnknown == null)
			{
				InstanceFor<MessageReceiverUnknownDataProvider>(MessageReceiverUnknownDataProvider.DefaultDescription).AddReceiver(messageReceiver);
				return;
			}
			// A known unknown receiver whose address or label has changed is stored again under a
			// fresh Id instead of being overwritten. The existing cache entry keeps its values,
			// and the changed receiver no longer shares that Id. A receiver whose values match the
			// entry needs nothing, so the method simply ends.
			if (!string.Equals(messageReceiver.EMail, messageReceiverUnknown.EMail, StringComparison.CurrentCulture) || !string.Equals(messageReceiver.Label, messageReceiverUnknown.Label, StringComparison.CurrentCulture))
			{
				// This changes the Id on the receiver instance the caller passed in. That instance
				// already sits in the displayed recipient lists, and the caller adds its Id right
				// after this call, so the new Id is the one that gets displayed.
				messageReceiver.Id = Guid.NewGuid();
				InstanceFor<MessageReceiverUnknownDataProvider>(MessageReceiverUnknownDataProvider.DefaultDescription).AddReceiver(messageReceiver);
			}
		}

		#endregion Methodes privées
	}
}
