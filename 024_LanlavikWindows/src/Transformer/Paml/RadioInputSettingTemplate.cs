using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Renders RadioInputSetting as an ExtendedRadioButton of its GroupName, carrying its own label, or as a check
    /// box column inside a grid.
    /// </summary>
    public class RadioInputSettingTemplate : InputSettingTemplate
    {
        protected override bool Match(XmlNode node)
        {
            return node.Name == "RadioInputSetting";
        }

        /// <summary>
        /// The label is the radio button's content.
        /// </summary>
        public override bool LabelIsInternal
        {
            get { return true; }
        }

        protected override void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedRadioButton>(Transformer, "i");
            PamlHelper.WriteControlProperties(Transformer, parentNode);
            this.WriteInputProperties(node);
            PamlHelper.WriteProperty(Transformer, node, "GroupName", RadioButton.GroupNameProperty.Name);
            this.WriteLabelProperty(parentNode, valueNode, ContentControl.ContentProperty.Name);
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName(ToggleButton.IsCheckedProperty.Name), valueNode);
            PamlHelper.SetPamlPathProperty(Transformer, parentNode);
            PamlHelper.WriteContextMenu<ExtendedRadioButton>(Transformer, parentNode, "i");
            PamlHelper.WriteEndElement(Transformer);
        }

        protected override void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedDataGridCheckBoxColumn>(Transformer, "i");
            this.WriteColumnProperties(parentNode, valueNode);
            this.WriteInputColumnProperties(node, parentNode);
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName("Binding"), valueNode);
            PamlHelper.WriteEndElement(Transformer);
        }
    }
}
