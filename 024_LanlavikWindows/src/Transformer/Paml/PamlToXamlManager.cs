/*
 * Converts one or more PAML streams into XAML written to a memory stream. The constructor gives
 * the transformer the LanlavikTemplates set and loads a schema set from an embedded PamlSchema.xsd
 * resource. Callers may add templates and schemas before transforming. Transform hands a fresh
 * stream to Validate, which points the transformer's XML writer at it, loads and validates each
 * source, and transforms the root only while no validation message has been collected. Collected
 * messages are shown in a dialog, then the writer is flushed and detached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Lanlavik.Transformer.Base;
using System.Reflection;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class PamlToXamlManager
    {
        // Fields...
        private PamlToXamlTransformer _transformer;
        private XmlSchemaSet _schemaSet;

        public PamlToXamlManager()
        {
            _transformer = new PamlToXamlTransformer();
            _transformer.Register(new LanlavikTemplates());

            _schemaSet = new XmlSchemaSet();
            // The built-in PAML schema is read from an embedded resource. Schemas registered later
            // join the same set, and every validation uses all of them.
            _schemaSet.Add(null, XmlReader.Create(typeof(PamlToXamlManager).Assembly.GetManifestResourceStream("Lanlavik.Windows.Transformer.Paml.Schemas.PamlSchema.xsd")));
        }

        public void RegisterTemplate(ITemplate<XmlNode, PamlToXamlTransformer> template)
        {
            _transformer.Register(template);
        }

        public void RegisterSchema(string schemaUri)
        {
            _schemaSet.Add(null, schemaUri);
        }

        public void RegisterSchema(Stream schemaStream)
        {
            _schemaSet.Add(null, new XmlTextReader(schemaStream));
        }

        /// <summary>
        /// Writes the XAML into result and returns the validation messages joined by newlines. It
        /// returns an empty string when all sources pass or when pamlSources is null.
        /// </summary>
        public string Validate(IEnumerable<Stream> pamlSources, Stream result)
        {
            if (pamlSources == null)
                return string.Empty;

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, loading fetches no external entities or DTDs.
            xDoc.XmlResolver = null;
            xDoc.Schemas.Add(_schemaSet);
            
            _transformer.Result = new XmlTextWriter(result, Encoding.UTF8) { Formatting = Formatting.Indented };

            // Jalon 843 : On gère l'enchainement de plusieurs erreur
            string errorString = "";
            ValidationEventHandler xmlValidatorHandler = delegate(object o, ValidationEventArgs e)
                                            {
                                                if (!String.IsNullOrEmpty(errorString))
                                                    errorString += "\n";
                                                errorString += e.Message;
                                            };

            // Loop through each file that (should) contain PAML markup
            foreach (var pamlSource in pamlSources)
            {
                try
                {
                    // Load the next Paml document
                    xDoc.Load(pamlSource);
                    // Messages accumulate in errorString across sources, so once any source fails,
                    // no later source is transformed.
                    xDoc.Validate(xmlValidatorHandler);

                    if (string.IsNullOrEmpty(errorString)) // No exceptions were thrown...yay!
                        _transformer.Transform(xDoc.DocumentElement);
                }
                catch (XmlException xmlVex)
                {
                    // Malformed XML is shown in its own dialog and is not added to the returned
                    // messages; the loop moves on to the next source.
                    DialogBox.ShowMessage(xmlVex.Message, System.Windows.MessageBoxButton.OK);
                }
            }
            return errorString;
        }

        public MemoryStream Transform(IEnumerable<Stream> pamlSources)
        {
            MemoryStream result = new MemoryStream();
            
            string errorString = Validate(pamlSources, result);
            if (!string.IsNullOrEmpty(errorString))
            {
                DialogBox.ShowMessage(errorString, System.Windows.MessageBoxButton.OK);
            }
            
            // Flush pushes the buffered XAML into the memory stream. Clearing Result detaches the
            // writer, and the next call creates a new one.
            _transformer.Result.Flush();
            _transformer.Result = null;
            return result;
        }
    }
    
}
