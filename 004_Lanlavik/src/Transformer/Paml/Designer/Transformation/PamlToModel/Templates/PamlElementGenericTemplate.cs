/*
 * Turns a PAML XML node into a model element by looking up its name in a static table of element
 * types, creating an instance, copying the node's attributes, registering it for indexed naming
 * and sending its children back through the transformer. Names not in the table become RawElement
 * instances that keep the node name, except comment nodes, which are declined. RegisterPamlItem
 * adds or replaces table entries, so more PAML names can be mapped to model types. Each element is
 * added to the transformer's Result only after its children, so descendants come before their
 * parent in Result.Elements.
 */
namespace Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel.Templates
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Defines a Generic Template transforming XMLNode into specific Paml model element
    /// </summary>
    public class PamlElementGenericTemplate : PamlElementTemplateBase<PamlToModelTransformer>
    {
        /// <summary>
        /// Shared by all instances, this maps an exact, case-sensitive node name to the model type
        /// to create; lookup uses XmlNode.Name, so a prefixed name such as "p:Button" does not
        /// match "Button".
        /// </summary>
        private static Dictionary<string, Type> _elementNameModelType = new Dictionary<string, Type>();

        /// <summary>
        /// Initializes a new instance of PamlElementGenericTemplate
        /// </summary>
        public PamlElementGenericTemplate()
        {
            // Indexer assignment overwrites rather than throws, so each new instance re-sets these
            // built-in names and replaces any same-named entry an earlier RegisterPamlItem call
            // made; entries under other names are kept.
            _elementNameModelType["Raw"] = typeof(RawElement);
            _elementNameModelType["ContextMenuItem"] = typeof(ContextMenuItemElement);
            _elementNameModelType["Input"] = typeof(InputElement);
            _elementNameModelType["Value"] = typeof(ValueElement);
            _elementNameModelType["ContextMenu"] = typeof(ContextMenuElement);
            _elementNameModelType["TextInputSetting"] = typeof(TextInputSettingElement);
            _elementNameModelType["DecimalInputSetting"] = typeof(DecimalInputSettingElement);
            _elementNameModelType["DoubleInputSetting"] = typeof(DoubleInputSettingElement);
            _elementNameModelType["CurrencyInputSetting"] = typeof(CurrencyInputSettingElement);
            _elementNameModelType["IntInputSetting"] = typeof(IntInputSettingElement);
            _elementNameModelType["DateInputSetting"] = typeof(DateInputSettingElement);
            _elementNameModelType["BoolInputSetting"] = typeof(BoolInputSettingElement);
            _elementNameModelType["ListMultiInputSetting"] = typeof(ListMultiInputSettingElement);
            _elementNameModelType["ListSingleInputSetting"] = typeof(ListSingleInputSettingElement);
            _elementNameModelType["RadioInputSetting"] = typeof(RadioInputSettingElement);
            _elementNameModelType["LabelInputSetting"] = typeof(LabelInputSettingElement);
            _elementNameModelType["Button"] = typeof(ButtonElement);
            _elementNameModelType["Expander"] = typeof(ExpanderElement);
            _elementNameModelType["GroupBox"] = typeof(GroupBoxElement);
            _elementNameModelType["Navigator"] = typeof(NavigatorElement);
            _elementNameModelType["SearchControl"] = typeof(SearchControlElement);
            _elementNameModelType["TablePanel"] = typeof(TablePanelElement);
            _elementNameModelType["TableColumnDefinition"] = typeof(TableColumnDefinitionElement);
            _elementNameModelType["TableRow"] = typeof(TableRowElement);
            _elementNameModelType["TableBlank"] = typeof(TableBlankElement);
            _elementNameModelType["TabControl"] = typeof(TabControlElement);
            _elementNameModelType["TabItem"] = typeof(TabItemElement);
            _elementNameModelType["DataGrid"] = typeof(DataGridElement);
            _elementNameModelType["InputColumn"] = typeof(InputColumnElement);
            _elementNameModelType["ColumnGroup"] = typeof(ColumnGroupElement);
            _elementNameModelType["Values"] = typeof(ValuesElement);
            _elementNameModelType["InputSettings"] = typeof(InputSettingsElement);
            _elementNameModelType["Form"] = typeof(FormElement);
            // Dotted keys map property-element nodes, named owner.property, to their own model
            // types, so they are built like any other element rather than as raw markup.
            _elementNameModelType["ContextMenu.Items"] = typeof(ContextMenu_ItemsElement);
            _elementNameModelType["Input.Setting"] = typeof(Input_SettingElement);
            _elementNameModelType["Input.Value"] = typeof(Input_ValueElement);
            _elementNameModelType["Input.ContextMenu"] = typeof(Input_ContextMenuElement);
            _elementNameModelType["Button.ContextMenu"] = typeof(Button_ContextMenuElement);
            _elementNameModelType["Expander.ContextMenu"] = typeof(Expander_ContextMenuElement);
            _elementNameModelType["GroupBox.ContextMenu"] = typeof(GroupBox_ContextMenuElement);
            _elementNameModelType["Navigator.ContextMenu"] = typeof(Navigator_ContextMenuElement);
            _elementNameModelType["TablePanel.TableColumnDefinitions"] = typeof(TablePanel_TableColumnDefinitionsElement);
            _elementNameModelType["TablePanel.TableRows"] = typeof(TablePanel_TableRowsElement);
            _elementNameModelType["TablePanel.ContextMenu"] = typeof(TablePanel_ContextMenuElement);
            _elementNameModelType["TabControl.Items"] = typeof(TabControl_ItemsElement);
            _elementNameModelType["TabControl.ContextMenu"] = typeof(TabControl_ContextMenuElement);
            _elementNameModelType["TabItem.ContextMenu"] = typeof(TabItem_ContextMenuElement);
            _elementNameModelType["DataGrid.Columns"] = typeof(DataGrid_ColumnsElement);
            _elementNameModelType["DataGrid.ColumnGroups"] = typeof(DataGrid_ColumnGroupsElement);
            _elementNameModelType["DataGrid.ContextMenu"] = typeof(DataGrid_ContextMenuElement);
            _elementNameModelType["InputColumn.Setting"] = typeof(InputColumn_SettingElement);
            _elementNameModelType["InputColumn.Value"] = typeof(InputColumn_ValueElement);
        }

        internal static void RegisterPamlItem(PamlItemDescriptor pamlItem)
        {
            // An item with a null or empty name or a null type is ignored without error.
            if (pamlItem != null && !string.IsNullOrEmpty(pamlItem.PamlName) && pamlItem.EntityType != null)
            {
                // A later registration for the same name replaces the earlier type without error.
                _elementNameModelType[pamlItem.PamlName] = pamlItem.EntityType;
            }
        }

        /// <summary>
        /// Transforms the xmlNode into the corresponding PAML element model
        /// </summary>
        /// <param name="node">node representing a PAML element</param>
        /// <returns>true if this template succeed in transforming xmlNode, false otherwise</returns>
        public override bool Transform(System.Xml.XmlNode node)
        {
            if (node == null)
            {
                return false;
            }

            // create a generic ElementBase based on node type
            ElementBase element = null;
            if (_elementNameModelType.ContainsKey(node.Name))
            {
                // The mapped type must have a public parameterless constructor and derive from
                // ElementBase, otherwise creation or the cast throws.
                element = (ElementBase)Activator.CreateInstance(_elementNameModelType[node.Name]);
            }
            else
            {
                // Comment nodes return false and produce no element; every other unmapped node is
                // kept as a RawElement that carries the node name.
                if (node.NodeType == XmlNodeType.Comment)
                {
                    return false;
                }

                element = new RawElement(node.Name);
            }

            // fill the ElementBase with data from node and transform node children
            PamlToModelHelper.FillAttributes(element, node);
            // Runs after FillAttributes because registration reads the IndexedName attribute just
            // copied from the node; an element that has that attribute with an empty value is
            // queued to receive a generated name when indexing is finalized.
            PamlIndexedNameHelper.RegisterForIndexing(element);
            // Children are numbered 1, 2, and so on in document order and linked to this element
            // through its Id; after each child is transformed, the last element in Result is taken
            // to be that child.
            PamlToModelHelper.TransformChildren(this.Transformer, node, element.Id);
            // Added after its children, so for <Form><Button/></Form> Result.Elements receives the
            // Button (ParentId = the Form's Id, OrderNum 1) first and then the Form.
            this.Transformer.Result.Elements.Add(element);
            return true;
        }
    }
}
