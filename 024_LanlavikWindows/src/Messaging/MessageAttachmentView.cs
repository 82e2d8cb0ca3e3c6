using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Vue d'une pièce jointe d'un message : son chemin et son libellé.
	/// </summary>
	public class MessageAttachmentView : EntityViewBase<MessageAttachment>
	{
		/// <summary>
		/// Description de la propriété <see cref="Path"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageAttachment, MessageAttachmentView, string> PathProperty = new EntityValueProperty<MessageAttachment, MessageAttachmentView, string>("Path");
		/// <summary>
		/// Description de la propriété <see cref="Label"/>.
		/// </summary>
		public static readonly EntityValueProperty<MessageAttachment, MessageAttachmentView, string> LabelProperty = new EntityValueProperty<MessageAttachment, MessageAttachmentView, string>("Label");

		/// <summary>
		/// Chemin du fichier joint.
		/// </summary>
		public string Path
		{
			get { return GetValue(PathProperty); }
			set { SetValue(PathProperty, value); }
		}

		/// <summary>
		/// Libellé de la pièce jointe.
		/// </summary>
		public string Label
		{
			get { return GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}
	}
}
