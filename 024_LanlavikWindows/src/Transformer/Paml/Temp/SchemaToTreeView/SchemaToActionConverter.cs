/*
 * Builds a tree-mode action control from XSD text held in SchemaSources. Transform loads each
 * source into one reused XmlDocument and runs the schema transformer on its root. It stops after
 * the first source whose root is claimed, and skips sources that fail to parse.
 */
using Lanlavik.Windows.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    public class SchemaToActionConverter
    {
        /// <summary>
        /// Liste des sources Schemas chargées
        /// </summary>
        private List<String> _schemaSources = null;
        public List<String> SchemaSources { get { if (_schemaSources == null) _schemaSources = new List<string>(); return _schemaSources; } }

        private SchemaToActionTransformer _transformer;

        public SchemaToActionConverter()
        {
            _transformer = new SchemaToActionTransformer();
            _transformer.Register(new SchemaTemplates());
        }

        /// <summary>
        /// Transformation du schema en liste d'Action
        /// </summary>
        public ActionControl Transform()
        {
            // Result is a single instance kept across calls, so its items are cleared first, and
            // the control returned is that same instance.
            _transformer.Result.Items.Clear();

            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            foreach (string schemaSource in SchemaSources)
            {
                try
                {
                    StringReader sr = new StringReader(schemaSource);
                    xDoc.Load(sr);
                    if (_transformer.Transform(xDoc.DocumentElement))
                        break;
                }
                catch (XmlException)
                {
                    continue;
                }
            }

            return _transformer.Result;
        }
    }
}
