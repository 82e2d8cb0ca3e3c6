/*
 * Composite template for schema-to-action conversion. It registers the element, schema and
 * unknown-element templates, in that order, each with false.
 */
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    /// Template global aggrégeant les templates du schema
    /// </summary>
    public class SchemaTemplates : PamlCompositeTemplate<SchemaToActionTransformer>
    {
        protected override void RegisterSubTemplates()
        {
            RegisterSubTemplate(new ElementTemplate(), false);
            RegisterSubTemplate(new SchemaTemplate(), false);
            RegisterSubTemplate(new UnknownElementTemplate(), false);
        }
    }
}
