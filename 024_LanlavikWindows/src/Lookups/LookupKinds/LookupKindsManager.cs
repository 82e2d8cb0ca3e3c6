using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;

namespace Lanlavik.Windows.Lookups.LookupKinds
{
	/// <summary>
	/// Gestionnaire de descripteurs de lookup (des différents module).
	/// </summary>
	public static class LookupKindsManager
	{
		/// <summary>
		/// Obtient un descripteur de recherche relativement à son identifiant.
		/// </summary>
		/// <param name="id">Identifiant du descripteur de recherche.</param>
		/// <returns>Le descripteur de recherche correspondant, ou null si aucun n'est trouvé.</returns>
		public static LookupKindBase GetKind(string id)
		{
			// This returns null for an unregistered id. Unlike the type converter, it never
			// creates a placeholder kind.
			return LookupKindsManagerInternal.GetKind(id);
		}
	}
}
