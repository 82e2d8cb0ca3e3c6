using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Objet fournissant un module d'UI
	/// </summary>
	internal interface IUIModuleSource
	{
		/// <summary>
		/// The UI module this object belongs to.
		/// </summary>
		IUIModule Module { get; }
	}
}
