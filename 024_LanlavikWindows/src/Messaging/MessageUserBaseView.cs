using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// <see cref="EntityViewBase"/>
	/// </summary>
	internal class MessageUserBaseView<T> : EntityViewBase<T> where T : MessageUserBase
	{
	}
}
