/*
 * Base for setting templates that turn a setting node into either a form input or a data grid
 * column. Transform cannot be overridden; it first checks Match, then registers settings declared
 * under InputSettings, and otherwise climbs to the nearest Input or InputColumn ancestor. For an
 * Input it may write a separate right-aligned label, wrapped with the input in a vertical
 * StackPanel when asked, before calling the subclass's TransformToInput; for an InputColumn it
 * calls TransformToInputColumn. The other helpers write labels, column headers and generated
 * column names, and the Write*Properties hooks let subclasses add setting attributes.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    public abstract class InputSettingTemplate : InputSettingTemplateBase<PamlToXamlTransformer>
    {
        #region Methods
        /// <summary>
        /// Decides whether this template handles the node; Transform returns false without writing
        /// anything when it does not.
        /// </summary>
        protected abstract bool Match(XmlNode node);

        protected abstract void TransformToInput(XmlNode node, XmlNode parentNode, XmlNode valueNode);

        protected abstract void TransformToInputColumn(XmlNode node, XmlNode parentNode, XmlNode valueNode);

        /// <summary>
        /// Writes the label as its own ExtendedTextBlock, always right-aligned, copying the Label*
        /// styling attributes of the Input node onto the matching TextBlock properties.
        /// </summary>
        protected void WriteIndependantLabel(XmlNode node, XmlNode valueNode)
        {
            PamlHelper.WriteStartElement<ExtendedTextBlock>(Transformer, "i");
            this.WriteLabelProperty(node, valueNode, TextBlock.TextProperty.Name);
            PamlHelper.WriteProperty(Transformer, TextBlock.TextAlignmentProperty.Name, TextAlignment.Right.ToString());
            PamlHelper.WriteProperty(Transformer, node, "LabelWrapping", TextBlock.TextWrappingProperty.Name);
            // A LabelDecoration of "Normal" writes no TextDecorations at all.
            if (node != null && node.Attributes["LabelDecoration"] != null && node.Attributes["LabelDecoration"].Value != "Normal")
            {
                PamlHelper.WriteProperty(Transformer, TextBlock.TextDecorationsProperty.Name, node.Attributes["LabelDecoration"].Value);
            }

            PamlHelper.WriteProperty(Transformer, node, "LabelWeight", TextBlock.FontWeightProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "LabelStyle", TextBlock.FontStyleProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "LabelForeground", TextBlock.ForegroundProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "LabelWidth", TextBlock.WidthProperty.Name);
            PamlHelper.WriteAccessibilityProperty(Transformer, node);
            PamlHelper.SetPamlPathProperty(Transformer, node);
            PamlHelper.WriteEndElement(Transformer);
        }

        /// <summary>
        /// A Label attribute, when present even if empty, wins over the value's DefaultLabel; with
        /// neither, no label property is written.
        /// </summary>
        protected void WriteLabelProperty(XmlNode node, XmlNode valueNode, string labelXamlPropertyName)
        {
            if (node.Attributes["Label"] != null)
            {
                PamlHelper.WriteProperty(Transformer, labelXamlPropertyName, node.Attributes["Label"].Value);
            }
            else
                if (valueNode != null && valueNode.Attributes["DefaultLabel"] != null)
                {
                    PamlHelper.WriteProperty(Transformer, labelXamlPropertyName, valueNode.Attributes["DefaultLabel"].Value);
                }
        }

        public sealed override bool Transform(XmlNode node)
        {
            if (!Match(node))
            {
                return false;
            }

            var parentNode = node.ParentNode;
            // A setting declared directly under InputSettings is handed to AddOrReplaceSetting and
            // produces no output.
            if (parentNode.Name == "InputSettings")
            {
                Transformer.AddOrReplaceSetting(node);
                return true;
            }

            // Walks up to the closest Input or InputColumn, so a setting may sit at any depth
            // below it, such as inside Input.Setting.
            while (parentNode != null && parentNode.Name != "Input" && parentNode.Name != "InputColumn")
            {
                parentNode = parentNode.ParentNode;
            }
            if (parentNode != null)
            {
                if (parentNode.Name == "Input")
                {
                    this.TransformToInputInternal(node, parentNode);
                }
                else
                    if (parentNode.Name == "InputColumn")
                    {
                        this.TransformToInputColumnInternal(node, parentNode);
                    }
            }
            else
            {
                // A setting with no Input or InputColumn ancestor is left unhandled.
                return false;
            }

            return true;
        }

        protected void TransformToInputInternal(XmlNode node, XmlNode parentNode)
        {
            // The value node is the Value child of Input.Value, or null when there is no
            // Input.Value element.
            var valueNode = (parentNode["Input.Value"] != null) ? parentNode["Input.Value"]["Value"] : null;

            // Stays "Horizontal" unless a non-empty label exists, so the StackPanel end element
            // below is written only when one was opened.
            var labelOrientation = "Horizontal";
            // Internal label : Toujours horizontal
            if (!LabelIsInternal)
            {
                if ((parentNode.Attributes["Label"] != null && !string.IsNullOrEmpty(parentNode.Attributes["Label"].Value)) ||
            (valueNode != null && valueNode.Attributes["DefaultLabel"] != null && !string.IsNullOrEmpty(valueNode.Attributes["DefaultLabel"].Value)))
                {
                    if (parentNode.Attributes["LabelOrientation"] != null)
                    {
                        labelOrientation = parentNode.Attributes["LabelOrientation"].Value;
                    }

                    // Any orientation other than Horizontal or Vertical writes no label at all,
                    // while the input is still written.
                    switch (labelOrientation)
                    {
                        case "Horizontal":
                            WriteIndependantLabel(parentNode, valueNode);
                            break;
                        case "Vertical":
                            // The StackPanel is left open so the input written by TransformToInput
                            // becomes its second child; it is closed after that call.
                            PamlHelper.WriteStartElement<StackPanel>(Transformer);
                            PamlHelper.WriteProperty(Transformer, StackPanel.OrientationProperty.Name, "Vertical");
                            PamlHelper.WritePanelProperties(Transformer, parentNode);
                            WriteIndependantLabel(parentNode, valueNode);
                            break;
                    }
                }
            }

            this.TransformToInput(node, parentNode, valueNode);

            if (!LabelIsInternal && labelOrientation == "Vertical")
            {
                PamlHelper.WriteEndElement(Transformer);
            }
        }

        /// <summary>
        /// Columns read their value from InputColumn.Value in the same way, and this path writes no
        /// separate label.
        /// </summary>
        protected void TransformToInputColumnInternal(XmlNode node, XmlNode parentNode)
        {
            var valueNode = (parentNode["InputColumn.Value"] != null) ? parentNode["InputColumn.Value"]["Value"] : null;

            this.TransformToInputColumn(node, parentNode, valueNode);
        }

        /// <summary>
        /// Writes width, accessibility and header using the same Label-over-DefaultLabel rule. It
        /// adds an x:Name when the grid is named and the column belongs to a group or shows a
        /// footer total.
        /// </summary>
        protected void WriteColumnProperties(XmlNode parentNode, XmlNode valueNode)
        {
            PamlHelper.WriteProperty(Transformer, parentNode, "Width", DataGridColumn.WidthProperty.Name);
            PamlHelper.WriteAccessibilityProperty(Transformer, parentNode);

            if (parentNode.Attributes["Label"] != null)
            {
                PamlHelper.WriteProperty(Transformer, DataGridColumn.HeaderProperty.Name, parentNode.Attributes["Label"].Value);
            }
            else
                if (valueNode != null && valueNode.Attributes["DefaultLabel"] != null)
                {
                    PamlHelper.WriteProperty(Transformer, DataGridColumn.HeaderProperty.Name, valueNode.Attributes["DefaultLabel"].Value);
                }

            // parentNode is the InputColumn, its parent the columns container, and that
            // container's parent is treated as the grid whose Name prefixes column names.
            var dataGrid = parentNode.ParentNode.ParentNode;
            var nameAttribute = dataGrid.Attributes["Name"];
            bool displayFooterTotal = false;

            if (parentNode.Attributes["DisplayFooterTotal"] != null)
            {
                // Only the exact, case-sensitive text "true" enables the footer total here.
                displayFooterTotal = string.Equals(parentNode.Attributes["DisplayFooterTotal"].Value, "true", System.StringComparison.Ordinal);
            }

            if ((nameAttribute != null) && (parentNode.Attributes["ColumnGroupId"] != null || displayFooterTotal))
            {
                // Position of the column among all child nodes of its container;
                // ColumnGroupTemplate counts the same way to rebuild this name, so both must
                // agree.
                var columnNumber = 0;
                foreach (XmlNode childNode in parentNode.ParentNode.ChildNodes)
                {
                    if (childNode == parentNode)
                    {
                        break;
                    }
                    columnNumber++;
                }

                var type = "Column";
                if (valueNode != null)
                {
                    var idAttribute = valueNode.Attributes["Id"];
                    if (idAttribute != null)
                    {
                        type = idAttribute.Value;
                    }
                }

                // Example: grid "Orders", value Id "Line.Price", index 2 yields
                // "OrdersLine_Price2"; without a value Id the middle part is "Column".
                var columnName = nameAttribute.Value + type + columnNumber.ToString(System.Globalization.CultureInfo.CurrentCulture);
                columnName = columnName.Replace('.', '_');
                PamlHelper.WriteProperty(Transformer, "x:Name", columnName);
            }
            // DisplayFooterTotal is mapped to AutoDisplayTotal whether or not an x:Name was
            // written.
            PamlHelper.WriteProperty(Transformer, parentNode, "DisplayFooterTotal", "AutoDisplayTotal");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returning true makes TransformToInputInternal skip the separate label and the vertical
        /// StackPanel.
        /// </summary>
        public virtual bool LabelIsInternal
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Empty hook; subclasses override it to write setting attributes onto the input control.
        /// </summary>
        protected virtual void WriteInputProperties(XmlNode settingNode, XmlNode parentNode = null)
        {
        }

        /// <summary>
        /// Validates both nodes, so overrides that call this first can dereference them, then
        /// copies HeaderTextWrapping from the InputColumn.
        /// </summary>
        protected virtual void WriteInputColumnProperties(XmlNode settingNode, XmlNode parentNode)
        {
            if (settingNode == null)
            {
                throw new System.ArgumentNullException("settingNode");
            }
            if (parentNode == null)
            {
                throw new System.ArgumentNullException("parentNode");
            }
            // HEADER
            if (parentNode.Attributes["HeaderTextWrapping"] != null)
            {
                PamlHelper.WriteProperty(Transformer, "HeaderTextWrapping", parentNode.Attributes["HeaderTextWrapping"].Value);
            }
        }
    }
}
