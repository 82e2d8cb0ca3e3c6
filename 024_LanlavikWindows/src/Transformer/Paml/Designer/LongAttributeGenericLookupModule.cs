namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class LongAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<LongAttributeGenericLookupModule, long>
	{
	}
}
