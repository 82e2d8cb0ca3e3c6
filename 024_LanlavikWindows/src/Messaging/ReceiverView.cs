using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data.PropertyDescription;

// ReSharper disable CheckNamespace
namespace Lanlavik.Windows.Messaging
{
    // ReSharper disable once CheckNamespace
	internal class ReceiverView : MessageUserBaseView<Receiver>
	{
	}
}
