/*
 * Turns a TextInputSetting into an ExtendedTextBox for an Input or an ExtendedDataGridTextColumn
 * for an InputColumn. It follows the same shape as DoubleInputSettingTemplate, but writes no
 * TextType and adds optional wrapping and multi-line settings to the text box.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class TextInputSettingTemplate : TextBaseInputSettingTemplate
    {
        protected override bool Match(XmlNode node)
        {
            return node.Name == "TextInputSetting";
        }

        protected override void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedTextBox>(Transformer, "i");
            PamlHelper.WriteControlProperties(Transformer, parentNode);

            // Information and TextAlignment come from TextBaseInputSettingTemplate; TextWrapping
            // and AcceptsReturn are copied only for the form input, not for grid columns.
            this.WriteInputProperties(node);
            if (node.Attributes["TextWrapping"] != null)
            {
                PamlHelper.WriteProperty(Transformer, TextBox.TextWrappingProperty.Name, node.Attributes["TextWrapping"].Value);
            }
            if (node.Attributes["AcceptsReturn"] != null)
            {
                PamlHelper.WriteProperty(Transformer, TextBox.AcceptsReturnProperty.Name, node.Attributes["AcceptsReturn"].Value);
            }
            // The value binds to Text, with MaxLength named as the length property.
            var valuePropertyName = new ValuePropertyName(TextBox.TextProperty.Name)
            {
                MaxLengthPropertyName = TextBox.MaxLengthProperty.Name
            };
            PamlHelper.WriteValueProperty(Transformer, valuePropertyName, valueNode);

            // Path and context menu are taken from the Input node, after all properties and the
            // value.
            PamlHelper.SetPamlPathProperty(Transformer, parentNode);
            PamlHelper.WriteContextMenu<ExtendedTextBox>(Transformer, parentNode, "i");
            PamlHelper.WriteEndElement(Transformer);
        }

        protected override void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedDataGridTextColumn>(Transformer, "i");
            this.WriteColumnProperties(parentNode, valueNode);
            this.WriteInputColumnProperties(node, parentNode);

            // Grid columns bind through Binding and name the column's own MaxLength property.
            var valuePropertyName = new ValuePropertyName("Binding")
            {
                MaxLengthPropertyName = ExtendedDataGridTextColumn.MaxLengthProperty.Name
            };
            PamlHelper.WriteValueProperty(Transformer, valuePropertyName, valueNode);

            PamlHelper.WriteEndElement(Transformer);
        }
    }
}
