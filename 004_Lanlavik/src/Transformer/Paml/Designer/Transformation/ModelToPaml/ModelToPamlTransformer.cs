/*
 * Transformer that carries the state the PAML templates share during one export: the XML writer
 * they write to, and the root element whose element list supplies every node's children.
 */
using System.Windows;
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml
{
    public class ModelToPamlTransformer : Transformer<ModelToPamlTransformer, ElementBase>
    {
        /// <summary>
        /// ModelToPamlManager replaces this writer on each Transform call.
        /// </summary>
        private XmlWriter _result;

        public XmlWriter Result
        {
            get { return _result; }
            set { _result = value; }
        }

        private CompositeTemplate<ElementBase, ModelToPamlTransformer> _rootTemplate;

        public override CompositeTemplate<ElementBase, ModelToPamlTransformer> RootTemplate
        {
            get { return _rootTemplate; }
            set { _rootTemplate = value; }
        }





        /// <summary>
        /// Templates read this element's Elements list to find the children of the node being
        /// written.
        /// </summary>
        public PamlElement RootElement
        {
            get; set;
        }

        public ModelToPamlTransformer()
        {
            // The root template is linked back to this transformer as soon as it is created,
            // before any template is registered.
            RootTemplate = new ModelCompositeTemplate<ModelToPamlTransformer>();
            RootTemplate.Transformer = this;
        }
    }
}
