using System;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// <see cref="EntityViewBase"/>
	/// </summary>
	internal class MessageView : EntityViewBase<Message>
    {
		#region Properties d'instance
		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.MessageViewInstance"/>.
		/// </summary>
		public static readonly EntityInstanceProperty<MessageView> MessageViewInstance = new EntityInstanceProperty<MessageView>();


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.Title"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageView, String> TitleProperty = new EntityValueProperty<MessageView, String>("Title");
		/// <summary>
		/// <see cref="Message.Title"/>
		/// </summary>
		public String Title
		{
			get { return this.GetValue(TitleProperty); }
			set { this.SetValue(TitleProperty, value); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.ContentText"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageView, String> ContentTextProperty = new EntityValueProperty<MessageView, String>("ContentText");
		/// <summary>
		/// <see cref="Message.ContentText"/>
		/// </summary>
		public String ContentText
		{
			get { return this.GetValue(ContentTextProperty); }
			set { this.SetValue(ContentTextProperty, value); }
		}

		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.ContentHtml"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageView, String> ContentHtmlProperty = new EntityValueProperty<MessageView, String>("ContentHtml");
		/// <summary>
		/// <see cref="Message.ContentHtml"/>
		/// </summary>
		public String ContentHtml
		{
			get { return this.GetValue(ContentHtmlProperty); }
			set { this.SetValue(ContentHtmlProperty, value); }
		}

		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.To"/>.
		/// </summary>
		public static readonly EntityListProperty<MessageView, Receiver, ReceiverView> ToProperty = new EntityListProperty<MessageView, Receiver, ReceiverView>("To");
		/// <summary>
		/// <see cref="Message.To"/>
		/// </summary>
		public ListView<ReceiverView> To
		{
			get { return this.GetValue(ToProperty); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.CarbonCopy"/>.
		/// </summary>
		public static readonly EntityListProperty<MessageView, Receiver, ReceiverView> CarbonCopyProperty = new EntityListProperty<MessageView, Receiver, ReceiverView>("CarbonCopy");
		/// <summary>
		/// <see cref="Message.CarbonCopy"/>
		/// </summary>
		public ListView<ReceiverView> CarbonCopy
		{
			get { return this.GetValue(CarbonCopyProperty); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.BlindCarbonCopy"/>.
		/// </summary>
		public static readonly EntityListProperty<MessageView, Receiver, ReceiverView> BlindCarbonCopyProperty = new EntityListProperty<MessageView, Receiver, ReceiverView>("BlindCarbonCopy");
		/// <summary>
		/// <see cref="Message.BlindCarbonCopy"/>
		/// </summary>
		public ListView<ReceiverView> BlindCarbonCopy
		{
			get { return this.GetValue(BlindCarbonCopyProperty); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageView.Attachment"/>.
		/// </summary>
		public static readonly EntityListProperty<MessageView, MessageAttachment, MessageAttachmentView> AttachmentProperty = new EntityListProperty<MessageView, MessageAttachment, MessageAttachmentView>("Attachment");
		/// <summary>
		/// <see cref="Message.Attachment"/>
		/// </summary>
		public ListView<MessageAttachmentView> Attachment
		{
			get { return this.GetValue(AttachmentProperty); }
		}
		#endregion
	}
}
