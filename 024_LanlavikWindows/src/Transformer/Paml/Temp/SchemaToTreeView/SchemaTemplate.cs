/*
 * Claims any node whose name contains "schema" and passes each child back to the transformer, so
 * declarations beneath it reach the other templates. Other nodes are declined.
 */
using System;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using System.Xml;
using System.Linq;
using System.Resources;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    ///  Template d'un schema
    /// </summary>
    public class SchemaTemplate : SchemaTemplateBase<SchemaToActionTransformer>
    {
        public override bool Transform(XmlNode node)
        {
            if (!node.Name.Contains("schema"))
                return false;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                Transformer.Transform(childNode);
            }

            return true;
        }
    }
}
