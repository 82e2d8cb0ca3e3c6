using Lanlavik.Data.Internal;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Contrôle l'autorisation des passages en édition
	/// </summary>
	internal interface IBeginEditController : IPreviewEditForAddingObject
	{
		/// <summary>
		/// Turns off edit mode entry until EnableBeginEdit is called.
		/// </summary>
		void DisableBeginEdit();
		void EnableBeginEdit();
	}
}
