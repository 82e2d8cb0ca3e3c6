namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class DecimalAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<DecimalAttributeGenericLookupModule, decimal>
	{
	}
}
