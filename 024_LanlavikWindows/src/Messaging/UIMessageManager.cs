/*
 * Connects the messaging screens to the rights system and to the message edit dialog. Seven right
 * Function objects are built lazily into static fields and registered with FunctionManager each
 * time a UIMessageManager is constructed. Static Register methods store the data provider
 * descriptions for receivers, models and signatures. The EditMessage overloads build a
 * MessageEditContext, check the default and allowed parameter ids, then open MessageEditForm on a
 * deep copy of the message, reopening the dialog when a send through a mail client fails.
 * BeforeSend and GetReceivers let host code add errors before a send or fill receiver lists in
 * place, and the view classes expose UIMessage and UIMessageSignature to the forms.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;


namespace Lanlavik.Windows.Messaging
{
  /// <summary>
  /// Each instance is handed to an edit dialog through MessageEditParameters.MessageManager and
  /// carries the two events, while the rights and provider descriptions live in static members
  /// shared by all instances.
  /// </summary>
  public class UIMessageManager
  {

    #region Propriétés publiques

    /// <summary>
    /// Both limits are public read-only statics set to 20; nothing in this class reads or enforces
    /// them.
    /// </summary>
    public static readonly int AttachmentMaxSize = 20;
    public static readonly int AllAttachmentsMaxSize = 20;

    #endregion

    #region Fonction / Droit

    /// <summary>
    /// Backing caches for the right properties below; each stays null until its property is first
    /// read.
    /// </summary>
    private static Function _rightSaveMessageModelFunction;
    private static Function _rightLoadMessageModelFunction;
    private static Function _rightDeleteMessageModelFunction;
    private static Function _rightManageMessageSignatureFunction;
    private static Function _rightCreateDeleteMessageSignatureFunction;
    private static Function _rightAddAttachmentFunction;
    private static Function _rightManageMessageReceiversFunction;

    /// <summary>
    /// Builds the Function on first read with its Id key, its label and RightType.All, then returns
    /// the same cached instance on every later read. The other six right properties follow this
    /// exact pattern with their own Id and label.
    /// </summary>
    public static Function RightSaveMessageModelFunction
    {
      get
      {
        if (_rightSaveMessageModelFunction == null)
        {
          _rightSaveMessageModelFunction = new Function {Id = RightSaveMessageModel, Label = RightSaveMessageModelLabel, RightType = RightType.All};
        }
        return _rightSaveMessageModelFunction;
      }
    }

    /// <summary>
    /// The label is what the Function carries for display, while the public Id string below is the
    /// key it is identified by.
    /// </summary>
    private static string RightSaveMessageModelLabel = "Enregistrement de modèles";
    public static readonly string RightSaveMessageModel = "RightSaveMessageModel";


    public static Function RightLoadMessageModelFunction
    {
      get
      {
        if (_rightLoadMessageModelFunction == null)
        {
          _rightLoadMessageModelFunction = new Function {Id = RightLoadMessageModel, Label = RightLoadMessageModelLabel, RightType = RightType.All};
        }
        return _rightLoadMessageModelFunction;
      }
    }

    private static string RightLoadMessageModelLabel = "Chargement de modèles";
    public static readonly string RightLoadMessageModel = "RightLoadMessageModel";

    public static Function RightDeleteMessageModelFunction
    {
      get
      {
        if (_rightDeleteMessageModelFunction == null)
        {
          _rightDeleteMessageModelFunction = new Function {Id = RightDeleteMessageModel, Label = RightDeleteMessageModelLabel, RightType = RightType.All};
        }
        return _rightDeleteMessageModelFunction;
      }
    }

    private static string RightDeleteMessageModelLabel = "Suppression de modèles";
    public static readonly string RightDeleteMessageModel = "RightDeleteMessageModel";

    public static Function RightManageMessageSignatureFunction
    {
      get
      {
        if (_rightManageMessageSignatureFunction == null)
        {
          _rightManageMessageSignatureFunction = new Function {Id = RightManageMessageSignature, Label = RightManageMessageSignatureLabel, RightType = RightType.All};
        }
        return _rightManageMessageSignatureFunction;
      }
    }

    private static string RightManageMessageSignatureLabel = "Gestion des signatures";
    public static readonly string RightManageMessageSignature = "RightManageMessageSignature";

    public static Function RightCreateDeleteMessageSignatureFunction
    {
      get
      {
        if (_rightCreateDeleteMessageSignatureFunction == null)
        {
          _rightCreateDeleteMessageSignatureFunction = new Function {Id = RightCreateDeleteMessageSignature, Label = RightCreateDeleteMessageSignatureLabel, RightType = RightType.All};
        }
        return _rightCreateDeleteMessageSignatureFunction;
      }
    }

    private static string RightCreateDeleteMessageSignatureLabel = "Gestion des signatures";
    public static readonly string RightCreateDeleteMessageSignature = "RightCreateDeleteMessageSignature";

    #region Fonction / Droits générant une contrainte sur l'UI

    /// <summary>
    /// Built the same way as the rights above, but grouped apart as rights that put a constraint on
    /// the edit UI.
    /// </summary>
    public static Function RightAddAttachmentFunction
    {
      get
      {
        if (_rightAddAttachmentFunction == null)
        {
          _rightAddAttachmentFunction = new Function {Id = RightAddAttachment, Label = RightAddAttachmentLabel, RightType = RightType.All };
        }
        return _rightAddAttachmentFunction;
      }
    }
    
    private static string RightAddAttachmentLabel = "Ajout de pièce jointe";
    public static readonly string RightAddAttachment = "RightAddAttachment";

    public static Function RightManageMessageReceiversFunction
    {
      get
      {
        if (_rightManageMessageReceiversFunction == null)
        {
          _rightManageMessageReceiversFunction = new Function { Id = RightManageMessageReceivers, Label = RightManageMessageReceiversLabel, RightType = RightType.All };
        }
        return _rightManageMessageReceiversFunction;
      }
    }

    private static string RightManageMessageReceiversLabel = "Modification des destinataires du message";
    public static readonly string RightManageMessageReceivers = "RightManageMessageReceivers";

    #endregion

    #endregion

    #region Construction

    /// <summary>
    /// Every construction registers all seven functions with FunctionManager.Instance; because the
    /// properties cache their Function objects, each new UIMessageManager passes the same seven
    /// instances again.
    /// </summary>
    public UIMessageManager()
    {
      FunctionManager.Instance.AddFunction(RightLoadMessageModelFunction);
      FunctionManager.Instance.AddFunction(RightSaveMessageModelFunction);
      FunctionManager.Instance.AddFunction(RightDeleteMessageModelFunction);
      FunctionManager.Instance.AddFunction(RightManageMessageSignatureFunction);
      FunctionManager.Instance.AddFunction(RightCreateDeleteMessageSignatureFunction);
      FunctionManager.Instance.AddFunction(RightAddAttachmentFunction);
      FunctionManager.Instance.AddFunction(RightManageMessageReceiversFunction);
    }

    #endregion

    #region Configuration

    #region Data providers

    /// <summary>
    /// Static holder for the receiver provider description, filled by
    /// RegisterMessageReceiverDataProvider and kept internal so other code in the assembly can read
    /// it.
    /// </summary>
    internal static RefObjectDescription<IMessageReceiverDataProviderBase> messageReceiverDataProviderDescriptionInternal = new RefObjectDescription<IMessageReceiverDataProviderBase>();

    /// <summary>
    /// Hands the given description to the static holder through TranslateFor, so a registration is
    /// shared by every UIMessageManager rather than tied to one instance. The model and signature
    /// registrations below work the same way with their own holders.
    /// </summary>
    public static void RegisterMessageReceiverDataProvider(IObjectDescription messageReceiverDataProviderDescription)
    {
      messageReceiverDataProviderDescriptionInternal.TranslateFor(messageReceiverDataProviderDescription);
    }

    internal static RefObjectDescription<IMessageModelDataProviderBase> messageModelDataProviderDescriptionInternal = new RefObjectDescription<IMessageModelDataProviderBase>();

    public static void RegisterMessageModelDataProvider(IObjectDescription messageModelDataProviderDescription)
    {
      messageModelDataProviderDescriptionInternal.TranslateFor(messageModelDataProviderDescription);
    }

    internal static RefObjectDescription<IMessageSignatureDataProviderBase> messageSignatureDataProviderDescriptionInternal = new RefObjectDescription<IMessageSignatureDataProviderBase>();

    public static void RegisterMessageSignatureDataProvider(IObjectDescription messageSignatureDataProviderDescription)
    {
      messageSignatureDataProviderDescriptionInternal.TranslateFor(messageSignatureDataProviderDescription);
    }

    #endregion

    #region Toolbar

    /// <summary>
    /// Plain auto-property with no logic here; it stays null until a caller sets it.
    /// </summary>
    public ToolBarGroupAction ToolBarGroupActionCustom
    {
      get; 
      set; 
    }

    #endregion

    #endregion

    #region Edition des modèles

    /// <summary>
    /// Static, so no UIMessageManager instance is needed. The form gets one extra Custom1 button
    /// with a localized close label and WindowDialogResult false, and is shown with
    /// DialogHostButton.Specific; param is forwarded to ShowDialog and the dialog result is
    /// discarded.
    /// </summary>
    public static void OpenMessageSignature(object param = null)
    {
      new MessageSignaturesForm
      {
        SpecificButtonDescriptions =
          {
            new DialogButtonDescription 
            { 
              Button = DialogHostFlags.Custom1,
              Content = FrameworkResources.Instance.GetString("Messaging.MessageSignaturesForm.CloseButton"),
              WindowDialogResult = false
            }
          }
      }.ShowDialog(param, DialogHostButton.Specific);
    }

    #endregion

    #region Edition de messages

    /// <summary>
    /// Only the send mode and the two flags are set, leaving the parameter ids at
    /// MessageEditContext's own defaults; if those leave no default id, ValidateEditingContext
    /// rejects SendMode.MessagingAccount.
    /// </summary>
    public BusinessResult<Message> EditMessage(Message message, SendMode sendMode, bool defaultSignature, bool isMailReply = false)
    {
      var editingContext = new MessageEditContext {SendMode = sendMode, DefaultSignature = defaultSignature, IsMailReply = isMailReply};
      return EditMessage(message, editingContext);
    }

    /// <summary>
    /// Copies each id from messageParametersIds into the context's own list, and a null or empty
    /// list adds nothing. The default id is stored as given, even null, and is checked against the
    /// list only later in ValidateEditingContext.
    /// </summary>
    public BusinessResult<Message> EditMessage(Message message, SendMode sendMode, Guid? messageParamatersDefaultId, Collection<Guid> messageParametersIds, bool defaultSignature, bool isMailReply = false)
    {
      var editingContext = new MessageEditContext {SendMode = sendMode, DefaultSignature = defaultSignature, IsMailReply = isMailReply};
      editingContext.MessageParametersDefaultId = messageParamatersDefaultId;
      if (messageParametersIds != null && messageParametersIds.Any())
      {
        foreach (Guid messageParametersId in messageParametersIds)
        {
          editingContext.MessageParametersIds.Add(messageParametersId);
        }
      }
      return EditMessage(message, editingContext);
    }

    /// <summary>
    /// Validation runs first and returns early with its errors, so no dialog opens for an invalid
    /// context.
    /// </summary>
    public BusinessResult<Message> EditMessage(Message message, MessageEditContext editingContext)
    {
      var result = new BusinessResult<Message>(); 

      var validateEditingContextResult = ValidateEditingContext(editingContext);
      result.Merge(validateEditingContextResult);
      if (!result.IsSuccess)
      {
        return result;
      }

      // The form receives message.DeepCopy() rather than message itself, so the outcome of the
      // edit is read from result.Value, not from the argument.
      var openMessageEditFormResult = OpenMesageEditForm(new MessageEditParameters {MessageManager = this, Message = message.DeepCopy(), EditingContext = editingContext});
      result.Merge(openMessageEditFormResult);
      // Value comes from the dialog path; it is left unset when the user cancels or closes without
      // an edited message.
      result.Value = openMessageEditFormResult.Value;
      return result;
    }

    /// <summary>
    /// Three outcomes: a cancel returns an empty result, an edit with no mail-client parameter
    /// returns the edited message, and an edit with a mail-client parameter is sent and reopens the
    /// dialog if the send fails.
    /// </summary>
    private BusinessResult<Message> OpenMesageEditForm(MessageEditParameters messageEditFormParameter)
    {
      var result = new BusinessResult<Message>();

      var uiMessageEditForm = new MessageEditForm();
      DialogResult dialogResult = uiMessageEditForm.ShowDialog(messageEditFormParameter, DialogHostButton.None);
      // Any dialog result other than OK, or OK with no edited message, is treated as a cancel and
      // returns the freshly created result with no Value set.
      if (dialogResult != DialogResult.OK || uiMessageEditForm.EditedMessage == null)
      {
        return result;
      }

      // Without a mail-client parameter the edited message is only handed back to the caller;
      // nothing is sent here.
      if (uiMessageEditForm.MessagingClientOpeningSendParameter == null)
      {
        result.Value = uiMessageEditForm.EditedMessage;
        return result;
      }

      /*Envoi du mail par un client de messagerie*/
      var sendMailResult = MessageManager.ProcessMessagingParameterSendMailInternal(uiMessageEditForm.EditedMessage, uiMessageEditForm.MessagingClientOpeningSendParameter);
      result.Merge(sendMailResult);
      // On success the send result is already merged, so any messages it carries travel with the
      // returned message.
      if (sendMailResult.IsSuccess)
      {
        result.Value = uiMessageEditForm.EditedMessage;
        return result;
      }

      /*Relance du formulaire dans le cas d'un échec d'envoi de message via un client de messagerie*/
      var messageEditContext = messageEditFormParameter.EditingContext.DeepCopy();
      messageEditContext.MessageParametersDefaultId = uiMessageEditForm.MessagingClientOpeningSendParameter.Id;
      messageEditContext.IsMailReply = false;
      messageEditContext.DefaultSignature = false;
      // This recursion repeats until the user cancels, saves without a mail client or the send
      // succeeds. The failed send result is passed to the new dialog through InternalBusinessResult,
      // and the returned result is the one from the last attempt.
      result = OpenMesageEditForm(new MessageEditParameters
      {
        MessageManager = this,
        Message = uiMessageEditForm.EditedMessage.DeepCopy(),
        EditingContext = messageEditContext,
        InternalBusinessResult = sendMailResult
      });
      return result;
    }

    /// <summary>
    /// With no usable default id (no value, or IsNullOrEmpty true), SendMode.MessagingAccount adds
    /// ParametersIdRequired and a non-empty allowed list adds ParametersIdInListRequired, so both
    /// errors can appear together. With a default id, the list must be null, empty or contain it:
    /// default G1 with list {G2, G3} fails, while {G1, G2} or an empty list passes. A null
    /// editingContext throws on its first property access.
    /// </summary>
    private static BusinessResult ValidateEditingContext(MessageEditContext editingContext)
    {
      var result = new BusinessResult();
      if (!editingContext.MessageParametersDefaultId.HasValue || editingContext.MessageParametersDefaultId.Value.IsNullOrEmpty())
      {
        if (editingContext.SendMode == SendMode.MessagingAccount)
        {
          result.AddError(BusinessErrorKinds.Message.ParametersIdRequired, Lanlavik.Data.Internal.ResourceTypes.Form, "Messaging.MessageEditForm.ParametersIdRequired");
        }
        if (editingContext.MessageParametersIds != null && editingContext.MessageParametersIds.Any())
        {
          result.AddError(BusinessErrorKinds.Message.ParametersIdInListRequired, Lanlavik.Data.Internal.ResourceTypes.Form, "Messaging.MessageEditForm.ParametersIdInListRequired");
        }
      }
      else
      {
        if (editingContext.MessageParametersIds != null && editingContext.MessageParametersIds.Any())
        {
          if (!editingContext.MessageParametersIds.Contains(editingContext.MessageParametersDefaultId.Value))
          {
            result.AddError(BusinessErrorKinds.Message.ParametersIdInListRequired, Lanlavik.Data.Internal.ResourceTypes.Form, "Messaging.MessageEditForm.ParametersIdInListRequired");
          }
        }
      }
      return result;
    }

    #endregion

    #region BeforeSend Event

    /// <summary>
    /// The attribute only silences the naming rule about the Before prefix and has no effect at run
    /// time.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix")]
    public event EventHandler<BeforeSendEventArgs> BeforeSend;

    /// <summary>
    /// Every subscribed handler receives the same args object, so errors added to
    /// args.BusinessResult by several handlers accumulate and are merged into the returned result.
    /// Handlers may assign args.Message, but only BusinessResult is read back here. With no
    /// subscribers, the returned result has nothing merged into it.
    /// </summary>
    public BusinessResult OnBeforeSend(object sender, Message message)
    {
      var result = new BusinessResult();
      if (BeforeSend != null)
      {
        var args = new BeforeSendEventArgs(message);
        BeforeSend(sender, args);
        result.Merge(args.BusinessResult);
      }
      return result;
    }

    #endregion

    #region GetReceivers Event

    public event EventHandler<GetReceiversEventArgs> GetReceivers;

    /// <summary>
    /// Nothing is returned: the args expose the very collections passed in, so handlers fill them
    /// in place and the caller reads the receivers from its own collections. receiverKind reaches
    /// handlers as SenderButtonReceiverKind.
    /// </summary>
    internal void OnGetReceivers(object sender, Collection<MessageUserBase> to, Collection<MessageUserBase> carbonCopy, Collection<MessageUserBase> blindCarbonCopy, ReceiverKind receiverKind)
    {
      if (GetReceivers != null)
      {
        var args = new GetReceiversEventArgs(to, carbonCopy, blindCarbonCopy, receiverKind);
        GetReceivers(sender, args);
      }
    }

    #endregion
  }

  #region Class BeforeSendEventArgs

  /// <summary>
  /// The BusinessResult is created along with the args and exposed without a setter, so handlers
  /// add errors to it rather than replace it.
  /// </summary>
  public class BeforeSendEventArgs : EventArgs
  {
    private Message _message;
    private readonly BusinessResult _businessResult = new BusinessResult();

    public BeforeSendEventArgs(Message message)
    {
      _message = message;
    }

    public Message Message
    {
      get { return _message; }
      set { _message = value; }
    }

    public BusinessResult BusinessResult
    {
      get { return _businessResult; }
    }
  }

  #endregion

  #region Class GetReceiversEventArgs

  /// <summary>
  /// The constructor overwrites the field initializers, so To, CarbonCopy and BlindCarbonCopy
  /// return exactly the collections the caller passed, including null if null was passed.
  /// </summary>
  public class GetReceiversEventArgs : EventArgs
  {
    private readonly ReceiverKind _senderButtonReceiverKind;
    private readonly Collection<MessageUserBase> _to = new Collection<MessageUserBase>();
    private readonly Collection<MessageUserBase> _carbonCopy = new Collection<MessageUserBase>();
    private readonly Collection<MessageUserBase> _blindCarbonCopy = new Collection<MessageUserBase>();

    public GetReceiversEventArgs(Collection<MessageUserBase> to, Collection<MessageUserBase> carbonCopy, Collection<MessageUserBase> blindCarbonCopy, ReceiverKind senderButtonReceiverKind)
    {
      _to = to;
      _carbonCopy = carbonCopy;
      _blindCarbonCopy = blindCarbonCopy;
      _senderButtonReceiverKind = senderButtonReceiverKind;
    }

    public Collection<MessageUserBase> To
    {
      get { return _to; }
    }

    public Collection<MessageUserBase> CarbonCopy
    {
      get { return _carbonCopy; }
    }

    public Collection<MessageUserBase> BlindCarbonCopy
    {
      get { return _blindCarbonCopy; }
    }

    public ReceiverKind SenderButtonReceiverKind
    {
      get { return _senderButtonReceiverKind; }
    }
  }

  #endregion

  #region Classes internes

  internal class UIMessageSignature
  {
    public MessageSignature MessageSignature { get; set; }
    public MessageContentFormat ContentFormat { get; set; }
  }

  /// <summary>
  /// Each field of UIMessageSignature is described by a static property descriptor, and the getters
  /// and setters go through GetValue and SetValue with those descriptors rather than through
  /// backing fields.
  /// </summary>
  internal class UIMessageSignatureView : EntityViewBase<UIMessageSignature>
  {
    public static readonly ViewBase<UIMessageSignature>.EntityInstanceProperty<UIMessageSignatureView> UIMessageSignatureViewInstance = new ViewBase<UIMessageSignature>.EntityInstanceProperty<UIMessageSignatureView>();

    public static readonly ViewBase<UIMessageSignature>.EntityReferenceProperty<UIMessageSignatureView, MessageSignature, MessageSignatureView> MessageSignatureProperty = new ViewBase<UIMessageSignature>.EntityReferenceProperty<UIMessageSignatureView, MessageSignature, MessageSignatureView>("MessageSignature");

    public MessageSignatureView MessageSignature
    {
      get { return GetValue(MessageSignatureProperty); }
    }

    public static readonly ViewBase<UIMessageSignature>.EntityValueProperty<UIMessageSignatureView, MessageContentFormat> ContentFormatProperty = new ViewBase<UIMessageSignature>.EntityValueProperty<UIMessageSignatureView, MessageContentFormat>("ContentFormat");

    public MessageContentFormat ContentFormat
    {
      get { return GetValue(ContentFormatProperty); }
      set { SetValue(ContentFormatProperty, value); }
    }

    /// <summary>
    /// A view-only value flagged NeedEdit; UIMessageSignature has no matching field, so this state
    /// exists only on the view.
    /// </summary>
    public static readonly ViewBase<UIMessageSignature>.ViewValueProperty<UIMessageSignatureView, bool> IsContentEditingProperty = new ViewBase<UIMessageSignature>.ViewValueProperty<UIMessageSignatureView, bool>("IsContentEditing", Data.PropertyDescription.ViewPropertyOptions.NeedEdit);

    /// <summary>
    /// The static constructor hooks SetDefaultValues once for the type, so entities initialized
    /// through that event start with an empty MessageSignature instead of null, giving the
    /// MessageSignature reference property something to wrap.
    /// </summary>
    static UIMessageSignatureView()
    {
      UIMessageSignatureViewInstance.SetDefaultValues += UIMessageSignatureViewInstance_SetDefaultValues;
    }

    private static void UIMessageSignatureViewInstance_SetDefaultValues(object sender, Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<UIMessageSignature, UIMessageSignatureView> e)
    {
      e.NewEntity.MessageSignature = new MessageSignature
      {
      };
    }

    public bool IsContentEditing
    {
      get { return GetValue<bool>(IsContentEditingProperty); }
      set { SetValue(IsContentEditingProperty, value); }
    }
  }

  /// <summary>
  /// Exposes UIMessage to the edit form, with receivers kept as three lists of Guid ids and
  /// view-only state for editing and the chosen messaging parameter; validation demands at least
  /// one receiver.
  /// </summary>
  internal class UIMessageView : EntityViewBase<UIMessage>
  {
    public static readonly ViewBase<UIMessage>.EntityInstanceProperty<UIMessageView> UIMessageViewInstance = new ViewBase<UIMessage>.EntityInstanceProperty<UIMessageView>();

    public static readonly ViewBase<UIMessage>.EntityReferenceProperty<UIMessageView, Message, MessageView> MessageProperty = new ViewBase<UIMessage>.EntityReferenceProperty<UIMessageView, Message, MessageView>("Message");

    public MessageView Message
    {
      get { return GetValue(MessageProperty); }
    }

    public static readonly ViewBase<UIMessage>.EntityValueProperty<UIMessageView, MessageContentFormat> ContentFormatProperty = new ViewBase<UIMessage>.EntityValueProperty<UIMessageView, MessageContentFormat>("ContentFormat");

    public MessageContentFormat ContentFormat
    {
      get { return GetValue(ContentFormatProperty); }
      set { SetValue(ContentFormatProperty, value); }
    }

    public static readonly ViewBase<UIMessage>.EntityValueProperty<UIMessageView, string> LastMessageModelLabelProperty = new ViewBase<UIMessage>.EntityValueProperty<UIMessageView, string>("LastMessageModelLabel");

    public string LastMessageModelLabel
    {
      get { return GetValue(LastMessageModelLabelProperty); }
      set { SetValue(LastMessageModelLabelProperty, value); }
    }

    /// <summary>
    /// The receiver lists hold Guid ids, not MessageUserBase objects; the Validating handler below
    /// only checks whether they are empty.
    /// </summary>
    public static readonly Data.PropertyDescription.EntityListPrimitiveProperty<UIMessage, UIMessageView, Guid> ToDisplayedProperty = new Data.PropertyDescription.EntityListPrimitiveProperty<UIMessage, UIMessageView, Guid>("ToDisplayed");

    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public IList<Guid> ToDisplayed
    {
      get { return GetValue(ToDisplayedProperty); }
      set { SetValue(ToDisplayedProperty, value); }
    }

    public static readonly Data.PropertyDescription.EntityListPrimitiveProperty<UIMessage, UIMessageView, Guid> CarbonCopyDisplayedProperty = new Data.PropertyDescription.EntityListPrimitiveProperty<UIMessage, UIMessageView, Guid>("CarbonCopyDisplayed");

    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public IList<Guid> CarbonCopyDisplayed
    {
      get { return GetValue(CarbonCopyDisplayedProperty); }
      set { SetValue(CarbonCopyDisplayedProperty, value); }
    }

    public static readonly Data.PropertyDescription.EntityListPrimitiveProperty<UIMessage, UIMessageView, Guid> BlindCarbonCopyDisplayedProperty = new Data.PropertyDescription.EntityListPrimitiveProperty<UIMessage, UIMessageView, Guid>("BlindCarbonCopyDisplayed");

    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public IList<Guid> BlindCarbonCopyDisplayed
    {
      get { return GetValue(BlindCarbonCopyDisplayedProperty); }
      set { SetValue(BlindCarbonCopyDisplayedProperty, value); }
    }

    /// <summary>
    /// A plain auto-property, not a view property: it has no descriptor, and IsTitleRequired and
    /// HtmlEditRight read it directly alongside MessageParameterId.
    /// </summary>
    public MessagingParameter MessagingAccountParameter { get; set; }

    public static readonly ViewBase<UIMessage>.ViewValueProperty<UIMessageView, bool> IsContentEditingProperty = new ViewBase<UIMessage>.ViewValueProperty<UIMessageView, bool>("IsContentEditing", Data.PropertyDescription.ViewPropertyOptions.NeedEdit);

    public bool IsContentEditing
    {
      get { return GetValue<bool>(IsContentEditingProperty); }
      set { SetValue(IsContentEditingProperty, value); }
    }

    /// <summary>
    /// View-only id of the selected messaging parameter; both computed properties below declare
    /// DependOn on it.
    /// </summary>
    public static readonly ViewBase<UIMessage>.ViewValueProperty<UIMessageView, Guid> MessageParameterIdProperty = new ViewBase<UIMessage>.ViewValueProperty<UIMessageView, Guid>("MessageParameterId");

    public Guid MessageParameterId
    {
      get { return GetValue(MessageParameterIdProperty); }
      set { SetValue(MessageParameterIdProperty, value); }
    }

    /// <summary>
    /// True only when a parameter id is set, an account parameter is present, and the account is
    /// Outlook or does not display the messaging windows. Example: id set with AccountType Outlook
    /// gives true; id set with another type and DisplayMessagingWindows true gives false; an empty
    /// id gives false whatever the account.
    /// </summary>
    [DependOn("MessageParameterId")]
    public bool IsTitleRequired
    {
      get
      {
        bool isTitleRequired = false;
        if (!MessageParameterId.IsNullOrEmpty() && MessagingAccountParameter != null)
        {
          isTitleRequired = MessagingAccountParameter.AccountType == AccountType.Outlook || !MessagingAccountParameter.DisplayMessagingWindows;
        }
        return isTitleRequired;
      }
    }

    /// <summary>
    /// Starts at RightType.All and is narrowed by MessagingHelper.GetHtmlEditRight only when both a
    /// parameter id and an account parameter are present; otherwise HTML editing keeps full rights.
    /// </summary>
    [DependOn("MessageParameterId")]
    public RightType HtmlEditRight
    {
      get
      {
        RightType htmlEditRight = RightType.All;
        if (!MessageParameterId.IsNullOrEmpty() && MessagingAccountParameter != null)
        {
          htmlEditRight = MessagingHelper.GetHtmlEditRight(MessagingAccountParameter);
        }
        return htmlEditRight;
      }
    }

    /// <summary>
    /// Hooks validation once for the type; the handler is static and reads all its state from the
    /// event args.
    /// </summary>
    static UIMessageView()
    {
      UIMessageViewInstance.Validating += UIMessageViewInstance_Validating;
    }

    [SuppressMessage("Cadre de saisie : Données", "IN1104:BR is not checked.", Justification = "<Pending>", MessageId = "brCheckEmail")]
    private static void UIMessageViewInstance_Validating(object sender, Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<UIMessage, UIMessageView> e)
    {
      // One non-empty list is enough: To empty with one id in CarbonCopy passes, while all three
      // empty adds ReceiverRequired to e.BusinessResult.
      if (!e.EntityView.ToDisplayed.Any() &&
          !e.EntityView.CarbonCopyDisplayed.Any() &&
          !e.EntityView.BlindCarbonCopyDisplayed.Any())
      {
        e.BusinessResult.AddError(BusinessErrorKinds.Message.ReceiverRequired, Lanlavik.Data.Internal.ResourceTypes.Form, "Messaging.MessageEditForm.ReceiverRequired");
      }
    }
  }

  #endregion
}
