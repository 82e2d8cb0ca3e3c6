namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class ULongAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<ULongAttributeGenericLookupModule, ulong>
	{
	}
}
