/*
 * Extension methods that write XAML through the transformer's Result writer from PAML XmlNodes.
 * Property writers copy a PAML attribute to a XAML attribute. When the value is a braced key,
 * ReadDeferredProperty resolves it to a Value or InputSetting node, and WriteValueProperty emits
 * an i:DataLink binding instead. The property sets are layered: control and panel writers call the
 * framework element writer, which calls the accessibility writer. Each attribute goes onto
 * whatever element is currently open, so calls must come after its start tag and before its
 * children. A process-wide flag decides whether PamlPath attributes are written.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using Lanlavik.Transformer.Paml;
using Lanlavik.Rights;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Transformer.Paml
{
    public static class PamlHelper
    {
        #region Elements

        /// <summary>
        /// The element name is the CLR type's short name, prefixed when a prefix is given. For
        /// example, WriteStartElement&lt;Action&gt;("i") writes "i:Action".
        /// </summary>
        public static void WriteStartElement<T> (this PamlToXamlTransformer transformer, string prefix = null) where T: class
        {
            if (prefix != null)
            {
                transformer.Result.WriteStartElement(String.Format(CultureInfo.CurrentCulture, "{0}:{1}", prefix, typeof(T).Name));
            }
            else
            {
                transformer.Result.WriteStartElement(typeof(T).Name);
            }
        }

        /// <summary>
        /// Closes the most recently opened element, so every start call needs exactly one matching
        /// end call.
        /// </summary>
        public static void WriteEndElement (this PamlToXamlTransformer transformer)
        {
            transformer.Result.WriteEndElement();
        }

        /// <summary>
        /// Writes a property element. For example, T of TextBox with "ContextMenu" and no prefix
        /// gives "TextBox.ContextMenu".
        /// </summary>
        public static void WriteStartElementProperty<T>(this PamlToXamlTransformer transformer, string propertyToWrite, string prefix = null) where T : class
        {
            if (prefix != null)
            {
                transformer.Result.WriteStartElement(String.Format(CultureInfo.CurrentCulture, "{0}:{1}.{2}", prefix, typeof(T).Name, propertyToWrite));
            }
            else
            {
                transformer.Result.WriteStartElement(String.Format(CultureInfo.CurrentCulture, "{0}.{1}", typeof(T).Name, propertyToWrite));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The attribute lands on the element currently open on Result.
        /// </summary>
        public static void WriteProperty(this PamlToXamlTransformer transformer, string property, string value)
        {
            transformer.Result.WriteAttributeString(property, value);
        }

        /// <summary>
        /// The prefix applies to the XAML name. For example, ("ColumnSpan", "TablePanel.ColSpan",
        /// "i") writes "i:TablePanel.ColSpan". A braced reference takes precedence over copying the
        /// literal. A missing attribute writes nothing.
        /// </summary>
        public static void WriteProperty(this PamlToXamlTransformer transformer, XmlNode node, string pamlProperty, string xamlProperty, string prefix = null)
        {
            string newPamlproperty = "";

            if (prefix != null)
            {
                newPamlproperty = String.Format(CultureInfo.CurrentCulture, "{0}:{1}", prefix, xamlProperty);
            }
            else
            {
                newPamlproperty = xamlProperty;
            }

            // Is a value ref
            XmlNode valueNode = transformer.ReadDeferredProperty(node, pamlProperty) as XmlNode;

            if (valueNode != null)
            {
                // Only a binding name is set, so no MaxLength attribute comes from this path.
                transformer.WriteValueProperty(new ValuePropertyName(newPamlproperty), valueNode);
            }
            else
            {

                if (node.Attributes[pamlProperty] != null)
                {
                    transformer.WriteProperty(newPamlproperty, node.Attributes[pamlProperty].Value);
                }
            }
        }

        /// <summary>
        /// A value Foo becomes "{DynamicResource Foo}". The value is inserted as-is, and a missing
        /// attribute writes nothing.
        /// </summary>
        public static void WriteDynamicResourceProperty(this PamlToXamlTransformer transformer, XmlNode node, string pamlProperty, string xamlProperty)
        {
            if (node.Attributes[pamlProperty] != null)
            {
                transformer.WriteProperty(xamlProperty, "{DynamicResource " + node.Attributes[pamlProperty].Value + "}");
            }
        }

        /// <summary>
        /// The calls' order is the attribute order in the output. A reference to an unknown key in
        /// any of these attributes throws from ReadDeferredProperty.
        /// </summary>
        public static void WriteFrameworkElementProperties (this PamlToXamlTransformer transformer, XmlNode node)
        {
            transformer.WriteProperty(node, "Height", FrameworkElement.HeightProperty.Name);
            transformer.WriteProperty(node, "Width", FrameworkElement.WidthProperty.Name);
            transformer.WriteProperty(node, "MinWidth", FrameworkElement.MinWidthProperty.Name);
            transformer.WriteProperty(node, "MinHeight", FrameworkElement.MinHeightProperty.Name);
            transformer.WriteProperty(node, "MaxHeight", FrameworkElement.MaxHeightProperty.Name);
            transformer.WriteProperty(node, "MaxWidth", FrameworkElement.MaxWidthProperty.Name);
            transformer.WriteProperty(node, "HorizontalAlignment", FrameworkElement.HorizontalAlignmentProperty.Name);
            transformer.WriteProperty(node, "VerticalAlignment", FrameworkElement.VerticalAlignmentProperty.Name);
            transformer.WriteProperty(node, "ToolTip", FrameworkElement.ToolTipProperty.Name);
            transformer.WriteAccessibilityProperty(node);
            transformer.WriteProperty(node, "ColumnSpan", "TablePanel.ColSpan", "i");
        }

        /// <summary>
        /// Literal Collapsed or Hidden forces RightType None plus that visibility. Any other
        /// literal is written verbatim as the right type. A braced reference becomes two bindings
        /// through converters. A null node writes nothing.
        /// </summary>
        public static void WriteAccessibilityProperty(this PamlToXamlTransformer transformer, XmlNode node)
        {
            if (node != null)
            {
                string accessibility;

                if (node.Attributes["Accessibility"] != null)
                {
                    accessibility = node.Attributes["Accessibility"].Value;

                    XmlNode valueNode = transformer.ReadDeferredProperty(node, "Accessibility") as XmlNode;

                    // Is a value ref
                    if (valueNode != null)
                    {
                        // Both bindings read the same value node. PamlAccessibilityConverter maps
                        // its text to a RightType, and PamlNoneVisibilityConverter maps it to a
                        // Visibility.
                        transformer.WriteValueProperty(new ValuePropertyName("i:FunctionManager.OverrideRightType"), valueNode, "PamlAccessibilityConverter");
                        transformer.WriteValueProperty(new ValuePropertyName("i:FunctionManager.DefaultVisibilityWithRightTypeNone"), valueNode, "PamlNoneVisibilityConverter");
                    }
                    else
                    {
                        switch (accessibility)
                        {
                            case "Collapsed":
                                transformer.WriteProperty("i:FunctionManager.OverrideRightType", RightType.None.ToString());
                                transformer.WriteProperty("i:FunctionManager.DefaultVisibilityWithRightTypeNone", Visibility.Collapsed.ToString());
                                break;
                            case "Hidden":
                                transformer.WriteProperty("i:FunctionManager.OverrideRightType", RightType.None.ToString());
                                transformer.WriteProperty("i:FunctionManager.DefaultVisibilityWithRightTypeNone", Visibility.Hidden.ToString());
                                break;
                            default:
                                // For example, "ReadOnly" is written unchanged as the
                                // OverrideRightType attribute.
                                transformer.WriteProperty("i:FunctionManager.OverrideRightType", accessibility);
                                break;
                        }
                    }
                }

                // CellAccessibility is honoured only as a braced reference; a literal value writes
                // nothing.
                if (node.Attributes["CellAccessibility"] != null)
                {
                    string cellAccessibility = node.Attributes["CellAccessibility"].Value;

                    XmlNode valueNode = transformer.ReadDeferredProperty(node, "CellAccessibility") as XmlNode;

                    // Is a value ref
                    if (valueNode != null)
                    {
                        transformer.WriteValueProperty(new ValuePropertyName("CellOverrideRightTypeBinding"), valueNode, "PamlAccessibilityConverter");
                    }
                }
            }
        }

        /// <summary>
        /// Needs the nesting Name.ContextMenu, then ContextMenu, then ContextMenu.Items. The
        /// indexer returns the first child element with each name. Only ContextMenuItem items
        /// become i:Action elements, and others are skipped. The output is a T.ContextMenu property
        /// element wrapping a ContextMenu, so T names the property owner and not the PAML node.
        /// </summary>
        public static void WriteContextMenu<T>(this PamlToXamlTransformer transformer, XmlNode node, string prefix = null) where T : FrameworkElement
        {
            string elemName = node.Name;

            if (node[elemName + ".ContextMenu"] != null)
            {
                if (node[elemName + ".ContextMenu"]["ContextMenu"] != null)
                {
                    if(node[elemName + ".ContextMenu"]["ContextMenu"]["ContextMenu.Items"] != null)
                    {
                        transformer.WriteStartElementProperty<T>(FrameworkElement.ContextMenuProperty.Name, prefix);
                        transformer.WriteStartElement<System.Windows.Controls.ContextMenu>();

                        foreach (XmlNode item in node[elemName + ".ContextMenu"]["ContextMenu"]["ContextMenu.Items"])
                        {
                            if (item.Name == "ContextMenuItem")
                            {
                                transformer.WriteStartElement<Lanlavik.Windows.Input.Action>("i");
                                transformer.WriteProperty(item, "Label", ActionBase.HeaderProperty.Name);
                                transformer.WriteProperty(item, "Action", ActionBase.CommandProperty.Name);
                                transformer.WriteProperty(item, "ActionParameter", ActionBase.CommandParameterProperty.Name);
                                transformer.WriteEndElement();
                            }
                        }

                        // The first end closes the ContextMenu and the second closes the property
                        // element, matching the two starts above.
                        transformer.WriteEndElement();
                        transformer.WriteEndElement();
                    }
                }
            }
        }
        #endregion

        #region Dependance Properties

        public static void WritePanelProperties(this PamlToXamlTransformer transformer, XmlNode node)
        {
            transformer.WriteFrameworkElementProperties(node);

            // Panels take only Background, while controls also take Foreground.
            transformer.WriteProperty(node, "Background", Panel.BackgroundProperty.Name);
        }

        public static void WriteControlProperties(this PamlToXamlTransformer transformer, XmlNode node)
        {
            transformer.WriteFrameworkElementProperties(node);

            transformer.WriteProperty(node, "Background", Control.BackgroundProperty.Name);
            transformer.WriteProperty(node, "Foreground", Control.ForegroundProperty.Name);
        }

        public static void WriteHeaderedContentControlProperties (this PamlToXamlTransformer transformer, XmlNode node)
        {
            transformer.WriteControlProperties(node);

            // The PAML Label becomes the XAML Header, after the control properties.
            transformer.WriteProperty(node, "Label", HeaderedContentControl.HeaderProperty.Name);
        }

        #endregion

        #region Deferred Property

        /// <summary>
        /// Returns null when the attribute is missing or its value is not wrapped in braces. For
        /// example, "{Customer}" yields the key Customer. Values are searched before InputSettings,
        /// so a key present in both resolves to the Value. A braced key found in neither throws
        /// InvalidOperationException.
        /// </summary>
        public static object ReadDeferredProperty(this PamlToXamlTransformer transformer, XmlNode node, string propertyName)
        {
            // Vérifie qu'on a bien la propriété passée en argument
            if (node.Attributes[propertyName] == null)
            {
                return null;
            }

            // On récupère sa valeur
            string propertyValue = node.Attributes[propertyName].Value;

            // Vérifie que la valeur est bien un accolade ouvrante et fermante ({})
            if (!propertyValue.StartsWith("{", StringComparison.OrdinalIgnoreCase) || !propertyValue.EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Récupération du nom du Value 
            string key = propertyValue.Substring(1, propertyValue.Length - 2);
            XmlNode valueNode = null;

            // On essai de récupérer celui ci dans les Values généraux puis dans les InputSettings
            if (transformer.Values.TryGetValue(key, out valueNode))
            {
                return valueNode;
            }

            XmlNode inputSettingsNode = null;

            if (transformer.InputSettings.TryGetValue(key, out inputSettingsNode))
            {
                return inputSettingsNode;
            }

            throw new InvalidOperationException("You've asked for a key \"" + key + "\" that does not correspond to a known Value or InputSetting !");
        }

        #endregion

        #region Value

        /// <summary>
        /// Writes nothing when either argument is null. The binding needs both a binding name and a
        /// Path attribute on the value node. For example, Path "Customer.Name" with converter X
        /// writes "{i:DataLink Customer.Name, Converter={StaticResource X}}".
        /// </summary>
        public static void WriteValueProperty(this PamlToXamlTransformer transformer, ValuePropertyName propertyNames, XmlNode valueNode, string converterName = null)
        {
            if (valueNode != null && propertyNames != null)
            {
                // Check and write DataLink
                if (!String.IsNullOrEmpty(propertyNames.BindingPropertyName))
                {
                    if (valueNode.Attributes["Path"] != null)
                    {
                        string bindingContent = "{i:DataLink " + valueNode.Attributes["Path"].Value;

                        if (!String.IsNullOrEmpty(converterName))
                        {
                            bindingContent += ", Converter={StaticResource " + converterName + "}";
                        }

                        bindingContent += "}";

                        transformer.WriteProperty(propertyNames.BindingPropertyName, bindingContent);
                    }
                }

                // Check and write MaxLength
                if (!String.IsNullOrEmpty(propertyNames.MaxLengthPropertyName))
                {
                    // MaxLength is copied only when a MaxLength name was set and the value node
                    // carries the attribute.
                    if (valueNode.Attributes["MaxLength"] != null)
                    {
                        transformer.WriteProperty(propertyNames.MaxLengthPropertyName, valueNode.Attributes["MaxLength"].Value);
                    }
                }
            }
        }

        #endregion

        #region PamlPath

        /// <summary>
        /// Static, so it is shared by every transformer in the process.
        /// </summary>
        static bool _hasPamlPath = false;

        public static bool HasPamlPath
        {
            get { return PamlHelper._hasPamlPath; }
            set { PamlHelper._hasPamlPath = value; }
        }
        

        /// <summary>
        /// Attached string property with an empty default, read and written through GetPamlPath and
        /// SetPamlPath.
        /// </summary>
        public static readonly DependencyProperty PamlPathProperty =
            DependencyProperty.RegisterAttached("PamlPath", typeof(string), typeof(PamlHelper), new PropertyMetadata(""));

        /// <summary>
        /// Builds a path from the node up to, but excluding, the Paml ancestor and the document
        /// node. Take a second TextBox under a Panel under a Form under Paml. The path starts as
        /// [TextBox_1], becomes [Panel_0].[TextBox_1], and ends as [Form_0].[Panel_0].[TextBox_1].
        /// </summary>
        public static void SetPamlPathProperty(this PamlToXamlTransformer transformer, XmlNode node)
        {
            if (HasPamlPath)
            {
                if (node == null)
                {
                    return;
                }

                string uniqueName;

                XmlNode tempNode = node;
                StringBuilder builder = new StringBuilder();
                builder.Append(String.Format(CultureInfo.InvariantCulture, "[{0}]", GetUniqueName(tempNode)));

                tempNode = tempNode.ParentNode;

                // The ParentNode test stops before the document node, which has no parent.
                while (tempNode != null && tempNode.ParentNode != null && tempNode.Name != "Paml")
                {
                    uniqueName = GetUniqueName(tempNode);

                    if (uniqueName != null)
                    {
                        // Ancestors are prepended, so the outermost segment ends up first.
                        builder.Insert(0, String.Format(CultureInfo.InvariantCulture, "[{0}].", uniqueName));
                    }

                    tempNode = tempNode.ParentNode;
                }
              
                // The attribute is written as "i:PamlHelper.PamlPath".
                transformer.WriteProperty("i:" + typeof(PamlHelper).Name + "." + PamlHelper.PamlPathProperty.Name, builder.ToString());
            }

        }

        /// <summary>
        /// The index counts earlier siblings with the same name only. For children Label, TextBox,
        /// Label, the second Label gets "Label_1". A node without a parent yields null.
        /// </summary>
        static string GetUniqueName(XmlNode node)
        {
            XmlNode parent = node.ParentNode;

            if (parent != null)
            {
                int nameCount = 0;
                foreach(XmlNode childNode in parent.ChildNodes)
                {
                    if (ReferenceEquals(childNode, node))
                    {
                        return node.Name + "_" + nameCount;
                    }
                    // On incrémente le compteur si le childNode est de même type (visiblement se trie bien dans l'ordre :) )
                    else if(childNode.Name == node.Name)
                    {
                        ++nameCount;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Standard attached-property accessors that let XAML set and read i:PamlHelper.PamlPath.
        /// </summary>
        public static string GetPamlPath(DependencyObject obj)
        {
            return (string)obj.GetValue(PamlPathProperty);
        }

        public static void SetPamlPath(DependencyObject obj, string value)
        {
            obj.SetValue(PamlPathProperty, value);
        }


        #endregion
    }
}
