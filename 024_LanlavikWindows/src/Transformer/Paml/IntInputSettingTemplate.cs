using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Same as the double setting, but marks the text box or column as holding an integer.
    /// </summary>
    public class IntInputSettingTemplate : TextBaseInputSettingTemplate
    {
        protected override bool Match(XmlNode node)
        {
            return node.Name == "IntInputSetting";
        }

        protected override void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedTextBox>(Transformer, "i");
            PamlHelper.WriteControlProperties(Transformer, parentNode);
            this.WriteInputProperties(node);
            PamlHelper.WriteProperty(Transformer, "TextType", "Integer");

            var valuePropertyName = new ValuePropertyName(TextBox.TextProperty.Name)
            {
                MaxLengthPropertyName = TextBox.MaxLengthProperty.Name
            };
            PamlHelper.WriteValueProperty(Transformer, valuePropertyName, valueNode);

            PamlHelper.SetPamlPathProperty(Transformer, parentNode);
            PamlHelper.WriteContextMenu<ExtendedTextBox>(Transformer, parentNode, "i");

            PamlHelper.WriteEndElement(Transformer);
        }

        protected override void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedDataGridTextColumn>(Transformer, "i");
            this.WriteColumnProperties(parentNode, valueNode);
            this.WriteInputColumnProperties(node, parentNode);
            PamlHelper.WriteProperty(Transformer, "TextType", "Integer");
            var valuePropertyName = new ValuePropertyName("Binding")
            {
                MaxLengthPropertyName = ExtendedDataGridTextColumn.MaxLengthProperty.Name
            };
            PamlHelper.WriteValueProperty(Transformer, valuePropertyName, valueNode);
            PamlHelper.WriteEndElement(Transformer);
        }
    }
}
