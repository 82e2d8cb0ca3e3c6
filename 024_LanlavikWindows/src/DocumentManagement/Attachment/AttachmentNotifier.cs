/*
 * Notifier carrying AttachmentEventArgs; its lazily built AutoDescription has application scope,
 * and AttachmentModule publishes save results through that instance.
 */
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{

	public class AttachmentNotifier : UINotifier<AttachmentEventArgs>
	{
		private static ObjectDescription<AttachmentNotifier> _autoDescription;
		public static ObjectDescription<AttachmentNotifier> AutoDescription
		{
			get
			{
				if (_autoDescription == null)
				{
					_autoDescription = new ObjectDescription<AttachmentNotifier>(ObjectScope.Application);
				}
				return _autoDescription;
			}
		}
	}

}
