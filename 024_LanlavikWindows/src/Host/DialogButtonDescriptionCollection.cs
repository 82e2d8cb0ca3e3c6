using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Host
{
	///<summary>
	///Collection of DialogButtonDescription
	///</summary>
	public class DialogButtonDescriptionCollection : Collection<DialogButtonDescription>
	{
	}
}
