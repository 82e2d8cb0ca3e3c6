/*
 * Compares two imported localized resources on their Text alone and reports each difference as a
 * property name with its old and new values. No other field is compared, so two resources whose
 * texts match count as equal.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
	/// <summary>
	/// Comparateur de ImportLocalizedResource
	/// </summary>
	internal class ImportLocalizedResourceComparer : IResourceComparer<ImportLocalizedResource>
	{
		#region Membres de IComparer<...>

		public ComparerResult Compare(ImportLocalizedResource x, ImportLocalizedResource y)
		{
			ComparerResult comparerResult = new ComparerResult { IsEqual = true };

			// The comparison is ordinal and ignores case: "Abc" and "ABC" are equal, and two null
			// texts are equal, but a null text and an empty one are not.
			if (!String.Equals(x.Text, y.Text, StringComparison.OrdinalIgnoreCase))
			{
				comparerResult.IsEqual = false;
				comparerResult.Differences.Add(new Difference { PropertyName = "Text", OldValue = x.Text, NewValue = y.Text });
			}

			return comparerResult;
		}

		#endregion
	}
}
