using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Renders ListMultiInputSetting as a Lookup of multiple selection, or as a lookup column inside a grid.
    /// </summary>
    public class ListMultiInputSettingTemplate : ListBaseInputSettingTemplate
    {
        protected override bool Match(XmlNode node)
        {
            return node.Name == "ListMultiInputSetting";
        }

        /// <summary>
        /// Attributes first: the list properties may open the lookup kind's property element.
        /// </summary>
        protected override void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<Lookup>(Transformer, "i");
            PamlHelper.WriteControlProperties(Transformer, parentNode);
            PamlHelper.WriteProperty(Transformer, Lookup.SelectionModeProperty.Name, LookupSelectionMode.Extended.ToString());
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName(Lookup.SelectedKeysProperty.Name), valueNode);
            PamlHelper.SetPamlPathProperty(Transformer, parentNode);
            this.WriteInputProperties(node);
            PamlHelper.WriteContextMenu<Lookup>(Transformer, parentNode, "i");
            PamlHelper.WriteEndElement(Transformer);
        }

        protected override void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedDataGridLookupColumn>(Transformer, "i");
            this.WriteColumnProperties(parentNode, valueNode);
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName("Binding"), valueNode);
            this.WriteInputColumnProperties(node, parentNode);
            PamlHelper.WriteEndElement(Transformer);
        }
    }
}
