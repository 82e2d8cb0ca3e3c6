namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class UByteAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<UByteAttributeGenericLookupModule, byte>
	{
	}
}
