/*
 * Converts a PAML Navigator element into a Navigator element, and returns false without output for
 * any other element. Besides the usual attribute mapping, a TargetGrid attribute is turned into
 * ElementName bindings: one for the linked data grid, and one for the data context when no Context
 * is given. Children other than Navigator.ContextMenu are transformed recursively, and the context
 * menu is written last.
 */
using System.Xml;
using Lanlavik.Windows.Controls;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform a navigator in XAML
    /// </summary>
    public class NavigatorTemplate : NavigatorTemplateBase<PamlToXamlTransformer>
    {
        #region Methods Surcharge

        /// <summary>
        /// Transforms the specified PAML markup to a XAML markup.
        /// </summary>
        /// <param name="node">The PAML markup to transform.</param>
        /// <returns>
        /// True if the transformation is applied; otherwise, false.
        /// </returns>
        public override bool Transform(XmlNode node)
        {
            if (node.Name != "Navigator")
            {
                return false;
            }

            PamlHelper.WriteStartElement<Navigator>(Transformer, "i");

            PamlHelper.WriteControlProperties(Transformer, node);
            PamlHelper.WriteProperty(Transformer, node, "Buttons", global::Lanlavik.Windows.Controls.Navigator.ButtonsProperty.Name);
            if (node.Attributes["TargetGrid"] != null)
            {
                // The attribute value is inserted unchanged into the binding text, so TargetGrid
                // has to name an element that exists in the generated XAML for the ElementName
                // binding to resolve.
                PamlHelper.WriteProperty(Transformer, Navigator.LinkedDataGridProperty.Name, "{Binding ElementName=" + node.Attributes["TargetGrid"].Value + "}");
            }
            // An empty Context counts as absent. For example, TargetGrid="orders" with no Context
            // writes {Binding ElementName=orders, Path=ItemsSource}. When Context is set, or
            // TargetGrid is absent, the Context attribute is mapped to DataContext as usual.
            if (node.Attributes["TargetGrid"] != null && (node.Attributes["Context"] == null || string.IsNullOrEmpty(node.Attributes["Context"].Value)))
            {
                PamlHelper.WriteProperty(Transformer, System.Windows.FrameworkElement.DataContextProperty.Name, "{Binding ElementName=" + node.Attributes["TargetGrid"].Value + ", Path=ItemsSource}");
            }
            else
            {
                PamlHelper.WriteProperty(Transformer, node, "Context", System.Windows.FrameworkElement.DataContextProperty.Name);
            }
            PamlHelper.SetPamlPathProperty(Transformer, node);
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                if (propertyNode.Name == "Navigator.ContextMenu")
                {
                    continue;
                }
                Transformer.Transform(propertyNode);
            }
            PamlHelper.WriteContextMenu<global::Lanlavik.Windows.Controls.Navigator>(Transformer, node, "i");
            PamlHelper.WriteEndElement(Transformer);

            return true;
        }

        #endregion Methods Surcharge
    }
}
