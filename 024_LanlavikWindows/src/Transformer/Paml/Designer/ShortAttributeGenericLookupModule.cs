using System;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class ShortAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<ShortAttributeGenericLookupModule, Int16>
	{
	}
}
