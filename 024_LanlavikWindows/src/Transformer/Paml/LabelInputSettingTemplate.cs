using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Renders LabelInputSetting as a read-only ExtendedTextBlock showing the value, or as a read-only text column
    /// inside a grid.
    /// </summary>
    public class LabelInputSettingTemplate : InputSettingTemplate
    {
        protected override bool Match(XmlNode node)
        {
            return node.Name == "LabelInputSetting";
        }

        protected override void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedTextBlock>(Transformer, "i");
            PamlHelper.WriteFrameworkElementProperties(Transformer, parentNode);
            PamlHelper.WriteProperty(Transformer, parentNode, "Background", TextBlock.BackgroundProperty.Name);
            PamlHelper.WriteProperty(Transformer, parentNode, "Foreground", TextBlock.ForegroundProperty.Name);
            this.WriteInputProperties(node);
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName(TextBlock.TextProperty.Name), valueNode);
            PamlHelper.SetPamlPathProperty(Transformer, parentNode);
            PamlHelper.WriteContextMenu<ExtendedTextBlock>(Transformer, parentNode, "i");
            PamlHelper.WriteEndElement(Transformer);
        }

        protected override void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedDataGridTextColumn>(Transformer, "i");
            this.WriteColumnProperties(parentNode, valueNode);
            this.WriteInputColumnProperties(node, parentNode);
            PamlHelper.WriteProperty(Transformer, DataGridColumn.IsReadOnlyProperty.Name, "True");
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName("Binding"), valueNode);
            PamlHelper.WriteEndElement(Transformer);
        }
    }
}
