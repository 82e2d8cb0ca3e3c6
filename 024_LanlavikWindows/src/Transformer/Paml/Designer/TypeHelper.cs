using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Windows.Transformer.Paml.Designer {
	/// <summary>
	/// Permet de parcourir la hiérarchie héritée d'un type à partir de son objet Type.
	/// </summary>
	static class TypeHelper {
		#region Methods
		/// <summary>
		/// Retourne vrai si un nom correspond à un type dérivé dans la hiérarchie des anétres d'un type du nom recherché.
		/// </summary>
		/// <param name="ancestorNames">Liste des noms des types ancêtres.</param>
		/// <param name="searchedAncestorName">Le nom à comparer aux ancêtres pour savoir si le type le site.</param>
		/// <returns>Vrai si le sous-type est située.</returns>
		internal static bool IsAssignableFrom(List<string> ancestorNames, string searchedAncestorName) {
			// Substring match, not equality. Searching "Base" matches any ancestor whose name
			// contains it, and namespaces are ignored.
			foreach (string ancestorName in ancestorNames) {
				if (ancestorName.Contains(searchedAncestorName)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Retourne la liste des noms des ancêtres hérités par un objet Type.
		/// </summary>
		/// <param name="derivedType">Type dérivé dont les noms des ancêtres sont recherchés.</param>
		/// <returns>Retourne une liste des noms des ancêtres hérités par un objet Type.</returns>
		internal static List<string> GetAncestorsBaseNames(Type derivedType) {
			List<string> result = new List<string>();
			// The walk includes the type itself and stops before Object. Assumes a class: an
			// interface's BaseType is null and the next Name access throws.
			for (Type baseTypeI = derivedType; baseTypeI != typeof(Object); baseTypeI = baseTypeI.BaseType) {
				result.Add(baseTypeI.Name);
			}
			return result;
		}
		/// <summary>
		/// Retourne la liste des types assignables au type passé en argument.
		/// </summary>
		/// <param name="baseType">Le type dont les autres types sont recherchés.</param>
		/// <param name="typesList">La liste des types à filtrer.</param>
		/// <returns>La liste des types assignables au type passé en argument.</returns>
		internal static IEnumerable<Type> GetDerivedTypes(this Type baseType, IEnumerable<Type> typesList) {
			List<Type> foundTypes = new List<Type>();
			foreach (Type currentType in typesList) {
				List<string> ancestorByNames = GetAncestorsBaseNames(currentType);
				// Name-based, not Type.IsAssignableFrom. Interfaces never appear in the ancestor
				// list, so implementers are not found.
				if(IsAssignableFrom(ancestorByNames,baseType.Name)) {
					foundTypes.Add(currentType);
				}
			}
			// An empty input gives an empty list; input order is kept.
			return foundTypes;
		}
		/// <summary>
		/// Retourne la liste des types assignables au type passé en argument à partir d'une liste de PamlDesignerItemDescriptor.
		/// </summary>
		/// <param name="baseType">Le type dont les autres types sont recherchés.</param>
		/// <param name="typesList">La liste des PamlDesignerItemDescriptor à filtrer.</param>
		/// <returns>La liste des PamlDesignerItemDescriptor assignables au type passé en argument.</returns>
		internal static IList<PamlDesignerItemDescriptor> GetDerivedTypes(Type baseType, IEnumerable<PamlDesignerItemDescriptor> typesList) {
			IList<PamlDesignerItemDescriptor> foundTypes = new List<PamlDesignerItemDescriptor>();
			foreach (PamlDesignerItemDescriptor currentType in typesList) {
				// Tests the descriptor's EntityViewType, not the descriptor's own type.
				List<string> ancestorByNames = GetAncestorsBaseNames(currentType.EntityViewType);
				if (IsAssignableFrom(ancestorByNames, baseType.Name)) {
					foundTypes.Add(currentType);
				}
			}
			return foundTypes;
		}
		#endregion Methods
	}
}
