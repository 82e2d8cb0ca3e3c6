/*
 * Adds text-related setting attributes for text-style inputs: Information and TextAlignment on the
 * input control, and only TextAlignment on a grid column.
 */
using System.Windows.Controls;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public abstract class TextBaseInputSettingTemplate : InputSettingTemplate
    {
        /// <summary>
        /// Throws ArgumentNullException for a null setting; parentNode is not used here.
        /// </summary>
        protected override void WriteInputProperties(XmlNode settingNode, XmlNode parentNode = null)
        {
            if (settingNode == null)
            {
                throw new System.ArgumentNullException("settingNode");
            }
            base.WriteInputProperties(settingNode);

            if (settingNode.Attributes["Information"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "Information", settingNode.Attributes["Information"].Value);
            }

            if (settingNode.Attributes["TextAlignment"] != null)
            {
                PamlHelper.WriteProperty(Transformer, TextBlock.TextAlignmentProperty.Name, settingNode.Attributes["TextAlignment"].Value);
            }
        }

        /// <summary>
        /// The base call validates both nodes and writes HeaderTextWrapping before the alignment.
        /// </summary>
        protected override void WriteInputColumnProperties(XmlNode settingNode, XmlNode parentNode)
        {
            base.WriteInputColumnProperties(settingNode, parentNode);

            // CONTENT
            if (settingNode.Attributes["TextAlignment"] != null)
            {
                PamlHelper.WriteProperty(Transformer, TextBlock.TextAlignmentProperty.Name, settingNode.Attributes["TextAlignment"].Value);
            }
        }
    }
}
