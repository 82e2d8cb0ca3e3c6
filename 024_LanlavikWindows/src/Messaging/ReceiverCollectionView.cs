using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data;

// ReSharper disable CheckNamespace
namespace Lanlavik.Windows.Messaging
{
    // ReSharper disable once CheckNamespace
	internal class ReceiverCollectionView : EntityViewBase<ReceiverCollection>
	{
	}
}
