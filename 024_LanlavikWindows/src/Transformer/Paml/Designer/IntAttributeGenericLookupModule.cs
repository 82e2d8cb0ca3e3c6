using System;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class IntAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<IntAttributeGenericLookupModule, Int32>
	{
	}
}
