/*
 * Serves as the fallback lookup module for attribute value types that have no dedicated module.
 * Loading its values throws NotSupportedException, so listing allowed values for such an attribute
 * fails there.
 */
using System;
using System.Windows;
using System.Collections.Generic;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class FakeAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<FakeAttributeGenericLookupModule, object>
	{
		/// <summary>
		/// Non documenté.
		/// </summary>
		protected override IEnumerable<object> LoadValues()
		{
			throw new NotSupportedException("Il faut définir un type de lookup module pour le type de la valeur de cet attribut.");
		}
	}
}
