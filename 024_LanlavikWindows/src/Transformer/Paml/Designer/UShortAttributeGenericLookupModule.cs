namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class UShortAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<UShortAttributeGenericLookupModule, ushort>
	{
	}
}
