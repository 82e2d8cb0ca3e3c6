namespace Lanlavik.Porc.Core.Breeding.Repositories
{
	using System;
	using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Breeding.Lists;

	/// <summary>
	/// Permet de comparer deux éléments issus d'un référentiel (Comparateur d'éléments d'administration) 
	/// </summary>
	internal class ImportRepositoryPigletMortalityComparer : IResourceComparer<ImportRepositoryPigletMortality>
	{
		#region Public Methods

		#region IResourceComparer<ImportRepositoryPigletMortality> Members
		/// <summary>
		/// Comparaison de deux items de type <see cref="ImportRepositoryPigletMortality"/> 
		/// </summary>
		/// <param name="x">Item de <see cref="ImportRepositoryPigletMortality"/> </param>
		/// <param name="y">Item de <see cref="ImportRepositoryPigletMortality"/> </param>
		/// <returns>Le résultat de la comparaison</returns>
		public ComparerResult Compare(ImportRepositoryPigletMortality x, ImportRepositoryPigletMortality y)
		{
			if (x == null)
			{
				throw new ArgumentNullException("x");
			}

			if (y == null)
			{
				throw new ArgumentNullException("y");
			}

			// Create a new comparer result with Equal
			var result = new ComparerResult() { IsEqual = true };

			// Code
			if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
			{
				result.IsEqual = false;
				// The old value comes from x and the new one from y, so the user's item must be
				// passed first.
				result.Differences.Add(new Difference()
				{
					PropertyName = "Code",
					OldValue = x.Code,
					NewValue = y.Code
				});
			}

			return result;
		}

		#endregion

		#endregion
	}


}
