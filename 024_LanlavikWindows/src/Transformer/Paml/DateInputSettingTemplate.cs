/*
 * Writes PAML markup for a DateInputSetting node. A standalone setting becomes an
 * ExtendedDatePicker whose value binds to SelectedDate. A setting inside a grid becomes an
 * ExtendedDataGridDatePickerColumn whose value binds through Binding. Each method opens the
 * element on the shared Transformer, writes its properties, binds the value and closes the
 * element.
 */
using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Renders DateInputSetting as an ExtendedDatePicker, or as a date picker column inside a grid.
    /// </summary>
    public class DateInputSettingTemplate : InputSettingTemplate
    {
        protected override bool Match(XmlNode node)
        {
            // Matches on the exact element name, so the match is case-sensitive.
            return node.Name == "DateInputSetting";
        }

        protected override void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedDatePicker>(Transformer, "i");
            PamlHelper.WriteControlProperties(Transformer, parentNode);
            this.WriteInputProperties(node);
            // The date value binds to the picker's SelectedDate property.
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName(DatePicker.SelectedDateProperty.Name), valueNode);
            PamlHelper.SetPamlPathProperty(Transformer, parentNode);
            // The context menu is written for the ExtendedDatePicker type, and the element is
            // closed last.
            PamlHelper.WriteContextMenu<ExtendedDatePicker>(Transformer, parentNode, "i");
            PamlHelper.WriteEndElement(Transformer);
        }

        protected override void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode)
        {
            // The column takes its control properties from WriteColumnProperties, so
            // WriteControlProperties is not called here.
            PamlHelper.WriteStartElement<ExtendedDataGridDatePickerColumn>(Transformer, "i");
            this.WriteColumnProperties(parentNode, valueNode);
            this.WriteInputColumnProperties(node, parentNode);
            PamlHelper.WriteValueProperty(Transformer, new ValuePropertyName("Binding"), valueNode);
            PamlHelper.WriteEndElement(Transformer);
        }
    }
}
