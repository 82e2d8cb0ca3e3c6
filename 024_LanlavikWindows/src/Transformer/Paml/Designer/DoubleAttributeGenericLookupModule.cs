namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class DoubleAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<DoubleAttributeGenericLookupModule, double>
	{
	}
}
