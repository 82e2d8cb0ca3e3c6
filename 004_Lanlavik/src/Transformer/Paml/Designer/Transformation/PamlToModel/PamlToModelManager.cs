namespace Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel
{
    using Lanlavik.Transformer.Base;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Contains methods to transform Paml streams into Paml Model
    /// </summary>
    public class PamlToModelManager
    {
        private PamlToModelTransformer _transformer;

        /// <summary>
        /// Initializes a new instance of PamlToModelManager
        /// </summary>
        public PamlToModelManager()
        {
            _transformer = new PamlToModelTransformer();
        }

        /// <summary>
        /// Registers a template into the PamlToModelTransformer
        /// </summary>
        /// <param name="template">Template to register</param>
        public void RegisterTemplate(ITemplate<XmlNode, PamlToModelTransformer> template)
        {
            _transformer.Register(template, false);
        }

        /// <summary>
        /// Initializes an instance of PamlElement for each specified PAML sources
        /// </summary>
        /// <param name="pamlSources">Paml Streams</param>
        /// <returns>PamlElement resulting from transforming specified Paml sources</returns>
        public PamlElement Transform(IEnumerable<Stream> pamlSources)
        {
            if (pamlSources == null)
            {
                // A null source list returns null, not an empty result.
                return null;
            }

            XmlDocument xmlDocument = new XmlDocument();
            // No resolver, so external DTDs and entities are not fetched while loading.
            xmlDocument.XmlResolver = null;
            // A single result collects the elements from every stream.
            _transformer.Initialize();
            foreach (Stream xmlStream in pamlSources)
            {
                // Indexing is reset for each stream, so generated names restart at PamlElement0 in
                // every stream.
                PamlIndexedNameHelper.InitializeIndexing();
                try
                {
                    xmlDocument.Load(xmlStream);
                    // The root element itself is not transformed, only its children.
                    foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
                    {
                        _transformer.Transform(node);
                    }
                }
                catch (XmlException)
                {
                }

                // Runs even after a parse failure, so pending elements from this stream still get
                // names.
                PamlIndexedNameHelper.FinalizeIndexing();
            }

            // An empty source list yields an empty PamlElement.
            return _transformer.Result;
        }
    }
}
