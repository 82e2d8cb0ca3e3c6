using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Module de la vue saisie des remarques Eleveur.
	/// </summary>
	public class InputRemarkBreederModule : InputRemarkModule
	{
	}
}
