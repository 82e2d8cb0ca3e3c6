using Lanlavik.Data.Messaging;
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// <see cref="EntityViewBase"/>
	/// </summary>
	internal class MessageSignatureView : EntityViewBase<MessageSignature>
	{
		#region Initialisation
		/// <summary>
		/// The static constructor sets up rules that every instance of this view shares.
		/// </summary>
		static MessageSignatureView()
		{
			// Signature names are limited to 50 characters for every MessageSignatureView.
			LabelProperty.MaxLength = 50;
			// The handler is attached once, from the static constructor, so each new entity gets
			// an Id exactly once.
			MessageSignatureViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MessageSignature, MessageSignatureView>>(MessageSignatureViewInstance_SetDefaultValues);
		}

		private static void MessageSignatureViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MessageSignature, MessageSignatureView> e)
		{
			// A new signature gets a fresh Guid as soon as it is created, not when it is saved.
			// Duplicate-name checks and the default-signature logic compare by Id, so no item may
			// keep Guid.Empty.
			e.NewEntity.Id = Guid.NewGuid();
		}
		#endregion

		#region Properties d'instance
		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignatureView.MessageSignatureViewInstance"/>.
		/// </summary>
		public static readonly EntityInstanceProperty<MessageSignatureView> MessageSignatureViewInstance = new EntityInstanceProperty<MessageSignatureView>();


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignatureView.Id"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageSignatureView, Guid> IdProperty = new EntityValueProperty<MessageSignatureView, Guid>("Id");
		/// <summary>
		/// <see cref="MessageSignature.Id"/>
		/// </summary>
		public Guid Id
		{
			get { return this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignatureView.Label"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageSignatureView, String> LabelProperty = new EntityValueProperty<MessageSignatureView, String>("Label");
		/// <summary>
		/// <see cref="MessageSignature.Label"/>
		/// </summary>
		public String Label
		{
			get { return this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignatureView.IsDefault"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageSignatureView, Boolean> IsDefaultProperty = new EntityValueProperty<MessageSignatureView, Boolean>("IsDefault");
		/// <summary>
		/// <see cref="MessageSignature.IsDefault"/>
		/// </summary>
		public Boolean IsDefault
		{
			get { return this.GetValue(IsDefaultProperty); }
			set { this.SetValue(IsDefaultProperty, value); }
		}

		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignatureView.ContentText"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageSignatureView, String> ContentTextProperty = new EntityValueProperty<MessageSignatureView, String>("ContentText");
		/// <summary>
		/// <see cref="MessageSignature.ContentText"/>
		/// </summary>
		public String ContentText
		{
			get { return this.GetValue(ContentTextProperty); }
			set { this.SetValue(ContentTextProperty, value); }
		}


		/// <summary>
		/// Propriété de valeur sous-jacente de la propriété d'instance <see cref="MessageSignatureView.ContentHtml"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageSignatureView, String> ContentHtmlProperty = new EntityValueProperty<MessageSignatureView, String>("ContentHtml");
		/// <summary>
		/// <see cref="MessageSignature.ContentHtml"/>
		/// </summary>
		public String ContentHtml
		{
			get { return this.GetValue(ContentHtmlProperty); }
			set { this.SetValue(ContentHtmlProperty, value); }
		}
		#endregion
	}
}
