/*
 * Adds lookup-list attributes for list-style settings, on both the form input and the grid column.
 * DisplayMode and InputMode are copied as they stand. A Kind attribute is written as a plain
 * property. Without one, a nested Kind property element is written holding a DynamicLookupKind
 * variant chosen by SearchMode, with ListId and IsNullable placed on that inner element.
 */
using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Transformer.Paml
{
    public abstract class ListBaseInputSettingTemplate : InputSettingTemplate
    {
        protected override void WriteInputProperties(XmlNode settingNode, XmlNode parentNode = null)
        {
            if (settingNode == null)
            {
                throw new System.ArgumentNullException("settingNode");
            }
            base.WriteInputProperties(settingNode);

            if (settingNode.Attributes["DisplayMode"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "DisplayMode", settingNode.Attributes["DisplayMode"].Value);
            }

            if (settingNode.Attributes["InputMode"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "InputMode", settingNode.Attributes["InputMode"].Value);
            }
            // An explicit Kind attribute takes precedence and skips the generated
            // DynamicLookupKind element entirely.
            if (settingNode.Attributes["Kind"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "Kind", settingNode.Attributes["Kind"].Value);
            }
            else
            {
                // Opens the Lookup.Kind property element; the two WriteEndElement calls below
                // close the kind object and then this property element, in that order.
                PamlHelper.WriteStartElementProperty<Lookup>(Transformer, Lookup.KindProperty.Name, "i");
                if (settingNode.Attributes["SearchMode"] != null)
                {
                    // "Search" and "Filter" pick the plugin variants; any other value, or no
                    // SearchMode at all, gives the plain DynamicLookupKind.
                    switch (settingNode.Attributes["SearchMode"].Value)
                    {
                        case "Search":
                            PamlHelper.WriteStartElement<DynamicLookupKindWithSearchPlugin>(Transformer, "i");
                            break;
                        case "Filter":
                            PamlHelper.WriteStartElement<DynamicLookupKindWithFilterPlugin>(Transformer, "i");
                            break;
                        default:
                            PamlHelper.WriteStartElement<DynamicLookupKind>(Transformer, "i");
                            break;
                    }
                }
                else
                {
                    PamlHelper.WriteStartElement<DynamicLookupKind>(Transformer, "i");
                }
                // ListId and IsNullable are written while the kind object is open, so they land on
                // it rather than on the control.
                if (settingNode.Attributes["ListId"] != null)
                {
                    PamlHelper.WriteProperty(Transformer, "ListId", settingNode.Attributes["ListId"].Value);
                }
                if (settingNode.Attributes["IsNullable"] != null)
                {
                    PamlHelper.WriteProperty(Transformer, "IsNullable", settingNode.Attributes["IsNullable"].Value);
                }

                PamlHelper.WriteEndElement(Transformer);
                PamlHelper.WriteEndElement(Transformer);
            }
        }

        /// <summary>
        /// Same logic as WriteInputProperties, but the Kind property element belongs to
        /// ExtendedDataGridLookupColumn.
        /// </summary>
        protected override void WriteInputColumnProperties(XmlNode settingNode, XmlNode parentNode)
        {
            // The base call comes first: it throws ArgumentNullException for a null settingNode or
            // parentNode, so the unchecked settingNode accesses below only see a real node. It
            // also writes HeaderTextWrapping before the content attributes.
            base.WriteInputColumnProperties(settingNode, parentNode);

            // CONTENT
            if (settingNode.Attributes["DisplayMode"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "DisplayMode", settingNode.Attributes["DisplayMode"].Value);
            }

            if (settingNode.Attributes["InputMode"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "InputMode", settingNode.Attributes["InputMode"].Value);
            }
            if (settingNode.Attributes["Kind"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "Kind", settingNode.Attributes["Kind"].Value);
            }
            else
            {
                PamlHelper.WriteStartElementProperty<ExtendedDataGridLookupColumn>(Transformer, ExtendedDataGridLookupColumn.KindProperty.Name, "i");
                if (settingNode.Attributes["SearchMode"] != null)
                {
                    switch (settingNode.Attributes["SearchMode"].Value)
                    {
                        case "Search":
                            PamlHelper.WriteStartElement<DynamicLookupKindWithSearchPlugin>(Transformer, "i");
                            break;
                        case "Filter":
                            PamlHelper.WriteStartElement<DynamicLookupKindWithFilterPlugin>(Transformer, "i");
                            break;
                        default:
                            PamlHelper.WriteStartElement<DynamicLookupKind>(Transformer, "i");
                            break;
                    }
                }
                else
                {
                    PamlHelper.WriteStartElement<DynamicLookupKind>(Transformer, "i");
                }

                if (settingNode.Attributes["ListId"] != null)
                {
                    PamlHelper.WriteProperty(Transformer, "ListId", settingNode.Attributes["ListId"].Value);
                }
                if (settingNode.Attributes["IsNullable"] != null)
                {
                    PamlHelper.WriteProperty(Transformer, "IsNullable", settingNode.Attributes["IsNullable"].Value);
                }
                // Close the DynamicLookupKind element and then the Kind property element.
                PamlHelper.WriteEndElement(Transformer);
                PamlHelper.WriteEndElement(Transformer);
            }
        }
    }
}
