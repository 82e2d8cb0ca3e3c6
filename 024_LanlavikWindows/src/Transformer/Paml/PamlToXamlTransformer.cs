/*
 * Transformer for PAML-to-XAML conversion. Templates write to the Result XmlWriter, which callers
 * set before transforming, and the root is a composite template bound back to this instance.
 */
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class PamlToXamlTransformer : PamlTransformerBase<PamlToXamlTransformer>
    {
        private XmlWriter _result;
        public XmlWriter Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public PamlToXamlTransformer()
        {
            RootTemplate = new PamlCompositeTemplate<PamlToXamlTransformer>();
            RootTemplate.Transformer = this;
        }
    }
}
