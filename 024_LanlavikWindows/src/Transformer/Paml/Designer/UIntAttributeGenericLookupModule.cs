namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class UIntAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<UIntAttributeGenericLookupModule, uint>
	{
	}
}
