/*
 * Entry point of the model-to-PAML export. Templates are registered once on a single transformer.
 * Each Transform call attaches a new indented UTF-8 XML writer to the caller's stream, sets the
 * root element, runs the transformation from that root and flushes.
 */
using System.IO;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml
{
    public class ModelToPamlManager
    {
        private ModelToPamlTransformer _transformer;

        public ModelToPamlManager()
        {
            _transformer = new ModelToPamlTransformer();
        }

        public void RegisterTemplate(ITemplate<ElementBase, ModelToPamlTransformer> template)
        {
            _transformer.Register(template, false);
        }

        public void Transform(PamlElement rootElement, Stream result)
        {
            // A new writer is made on each call, so one manager can serve several exports one
            // after another.
            _transformer.Result = new System.Xml.XmlTextWriter(result, System.Text.Encoding.UTF8);
            ((System.Xml.XmlTextWriter)_transformer.Result).Formatting = System.Xml.Formatting.Indented; // une indentation pour ne pas se perdre;
            // This must be set before Transform, because the element template looks up children in
            // RootElement.
            _transformer.RootElement = rootElement;
            _transformer.Result.WriteStartDocument();
            _transformer.Transform(rootElement);
            // Flush pushes the buffered XML into the stream. The writer is not closed, so the
            // stream stays open for the caller.
            _transformer.Result.Flush();
        }
    }
}
