using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Module de la vue saisie des catégories de remarque.
	/// </summary>
	public class InputRemarksCategoryBreederModule : InputRemarksCategoryModule
	{
	}
}
