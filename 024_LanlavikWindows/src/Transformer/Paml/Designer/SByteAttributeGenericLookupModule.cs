namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class SByteAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<SByteAttributeGenericLookupModule, sbyte>
	{
	}
}
