using Lanlavik.Data;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Genetic.Reports.Iterations
{
	/// <summary>
	/// Informations d'une itération des tatouages.
	/// </summary>
	public class ReportIterationInputTattooed
	{
	}

	/// <summary>
	/// Informations d'un élément de l'itération d'un tatouage
	/// </summary>
	public class ReportIterationInputTattooedItem
	{
	}
}
