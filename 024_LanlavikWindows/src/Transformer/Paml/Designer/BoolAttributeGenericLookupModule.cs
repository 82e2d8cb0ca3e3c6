namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class BoolAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<BoolAttributeGenericLookupModule, bool>
	{
	}
}
