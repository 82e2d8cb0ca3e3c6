namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class StringAttributeGenericLookupModule : SingleValueAttributeGenericLookupModule<StringAttributeGenericLookupModule, string>
	{
	}
}
