namespace Lanlavik.Porc.Core.Breeding.Repositories
{
	using System;
	using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Breeding.Lists;

	/// <summary>
	/// Permet de comparer deux éléments issus d'un référentiel (Comparateur d'éléments d'administration) 
	/// </summary>
	internal class ImportRepositoryCullingCauseFamilyComparer : IResourceComparer<ImportRepositoryCullingCauseFamily>
	{
		#region Public Methods

		#region IResourceComparer<ImportRepositoryCullingCauseFamily> Members
		/// <summary>
		/// Comparaison de deux items de type <see cref="ImportRepositoryCullingCauseFamily"/> 
		/// </summary>
		/// <param name="x">Item de <see cref="ImportRepositoryCullingCauseFamily"/> </param>
		/// <param name="y">Item de <see cref="ImportRepositoryCullingCauseFamily"/> </param>
		/// <returns>Le résultat de la comparaison</returns>
		public ComparerResult Compare(ImportRepositoryCullingCauseFamily x, ImportRepositoryCullingCauseFamily y)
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

			// Name
			if (!string.Equals(x.NameResourceId, y.NameResourceId, StringComparison.InvariantCultureIgnoreCase))
			{
				// Names are compared with the invariant culture ignoring case, so "AB12" and
				// "ab12" count as equal and yield no difference.
				result.IsEqual = false;
				// The old value is taken from x and the new one from y, so callers must pass the
				// user's item first and the imported item second.
				result.Differences.Add(new Difference()
				{
					PropertyName = "NameResourceId",
					OldValue = x.NameResourceId,
					NewValue = y.NameResourceId
				});
			}

			return result;
		}

		#endregion

		#endregion
	}
}
