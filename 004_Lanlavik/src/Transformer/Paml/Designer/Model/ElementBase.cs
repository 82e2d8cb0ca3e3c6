/*
 * Defines the designer's element model: each element carries a name, a numeric id, a parent id, an
 * order number and a list of typed attributes. Each class in the hierarchy appends its own
 * attributes in its constructor, from ElementBase down, so inherited attributes come first. An
 * element built without a name takes it from a static registry keyed by concrete type and filled
 * through RegisterPamlItem. Ids come from a static counter shared by all instances, which
 * Initialize resets. Registration must therefore happen before any unnamed element is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
    /// <summary>
    /// All constructors funnel into the (name, elementId) one. There, -1 for the id means take the
    /// next counter value, and a null name means look it up by runtime type.
    /// </summary>
    public abstract class ElementBase
    {
        private readonly string _name = string.Empty;

        /// <summary>
        /// Maps each concrete element type to its name; it is static, so every instance reads the
        /// same entries.
        /// </summary>
        private static Dictionary<Type, string> _pamlItemDescriptors = new Dictionary<Type, string>();

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ROOTELEMENTID")]
        public static readonly int ROOTELEMENTID = 0;

        /// <summary>
        /// Holds the last id handed out. SetNewId increments before use, so after Initialize the
        /// first new element gets 1, the next 2, and so on.
        /// </summary>
        private static int _lastElementId = ROOTELEMENTID;

        /// <summary>
        /// Starts empty for each instance; subclass constructors append to it.
        /// </summary>
        private IList<AttributeBase> _attributes = new List<AttributeBase>();

        protected ElementBase(string name, int elementId)
        {
            if (name == null)
            {
                // GetType() gives the runtime type, so the concrete subclass itself must be
                // registered; otherwise the indexer throws KeyNotFoundException.
                _name = _pamlItemDescriptors[GetType()];
            }
            else
            {
                _name = name;
            }

            // -1 asks for a fresh id. Any other value, including ROOTELEMENTID, is kept as given
            // and leaves the counter unchanged.
            if (elementId == -1)
            {
                SetNewId();
            }
            else
            {
                Id = elementId;
            }
        }

        internal static void RegisterPamlItem(PamlItemDescriptor pamlItem)
        {
            // If the name is already used by any type, this type's entry is set, either added or
            // overwritten, so several types can share one name. Otherwise Add is used, which
            // throws ArgumentException when the type is already registered under a different name.
            if (_pamlItemDescriptors.ContainsValue(pamlItem.PamlName))
            {
                _pamlItemDescriptors[pamlItem.EntityType] = pamlItem.PamlName;
                return;
            }
            else
            {
                _pamlItemDescriptors.Add(pamlItem.EntityType, pamlItem.PamlName);
            }
        }

        /// <summary>
        /// Constructeur d'instance de la classe <see cref="ElementBase"/> sans nom spécifié.
        /// </summary>
        public ElementBase()
            : this(null, -1)
        {
        }

        /// <summary>
        /// Uses the given name with a fresh id; the registry is consulted only if that name is
        /// null.
        /// </summary>
        public ElementBase(string name)
            : this(name, -1)
        {
        }

        /// <summary>
        /// Lets a subclass fix the id, as PamlElement does with ROOTELEMENTID; the name still comes
        /// from the registry.
        /// </summary>
        protected ElementBase(int elementId)
            : this(null, elementId)
        {
        }

        /// <summary>
        /// Set only by the constructor or by SetNewId.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// The constructor never sets it, so it stays 0, equal to ROOTELEMENTID, until assigned.
        /// </summary>
        public int ParentId { get; set; }

        public string Name
        {
            get { return _name; }
        }

        public int OrderNum { get; set; }

        /// <summary>
        /// Resets only the shared counter; elements already built keep their ids.
        /// </summary>
        public static void Initialize()
        {
            _lastElementId = ROOTELEMENTID;
        }

        public IList<AttributeBase> Attributes
        {
            get { return _attributes; }
            // The internal setter can replace the whole list; GetAttributeByName returns null if
            // the list is null.
            internal set { _attributes = value; }
        }

        public AttributeBase GetAttributeByName(string attributeName)
        {
            // Matching is ordinal and case-insensitive, so "width" finds "Width". A null or empty
            // name, a null list or no match returns null. When several attributes share a name,
            // the earliest added wins.
            if (!string.IsNullOrEmpty(attributeName) && (Attributes != null) && Attributes.Any(a => string.Compare(a.Name, attributeName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                return Attributes.FirstOrDefault(a => string.Compare(a.Name, attributeName, StringComparison.OrdinalIgnoreCase) == 0);
            }

            return null;
        }

        internal void SetNewId()
        {
            // Increments the shared counter and takes the new value as this element's id; for
            // example, a counter at 4 gives Id 5 and leaves the counter at 5.
            Id = _lastElementId = _lastElementId + 1;
        }
    }

    /// <summary>
    /// Adds the twelve layout attributes every visual element shares, each tagged with this type's
    /// name through ParentElementName.
    /// </summary>
    public abstract class VisualElementType : ElementBase
    {
        public VisualElementType()
        {
            Attributes.Add(new DoubleAttribute("Width") { ParentElementName = "VisualElementType" });
            Attributes.Add(new DoubleAttribute("Height") { ParentElementName = "VisualElementType" });
            Attributes.Add(new DoubleAttribute("MinWidth") { ParentElementName = "VisualElementType" });
            Attributes.Add(new DoubleAttribute("MinHeight") { ParentElementName = "VisualElementType" });
            Attributes.Add(new DoubleAttribute("MaxWidth") { ParentElementName = "VisualElementType" });
            Attributes.Add(new DoubleAttribute("MaxHeight") { ParentElementName = "VisualElementType" });
            Attributes.Add(new HorizontalAlignmentEnumAttribute("HorizontalAlignment") { ParentElementName = "VisualElementType" });
            Attributes.Add(new VerticalAlignmentEnumAttribute("VerticalAlignment") { ParentElementName = "VisualElementType" });
            Attributes.Add(new StringAttribute("ToolTip") { ParentElementName = "VisualElementType" });
            Attributes.Add(new RightTypeEnumAttribute("Accessibility") { ParentElementName = "VisualElementType" });
            Attributes.Add(new IntAttribute("ColumnSpan") { ParentElementName = "VisualElementType" });
            // The only attribute here marked read-only through IsAttributeReadOnly.
            Attributes.Add(new StringAttribute("IndexedName") { ParentElementName = "VisualElementType", IsAttributeReadOnly = true });
        }
    }

    /// <summary>
    /// Adds Background and Foreground after the visual attributes. PanelType adds its own
    /// Background with a different tag, so the tag on Background depends on the branch.
    /// </summary>
    public abstract class ControlType : VisualElementType
    {
        public ControlType()
        {
            Attributes.Add(new ColorAttribute("Background") { ParentElementName = "ControlType" });
            Attributes.Add(new ColorAttribute("Foreground") { ParentElementName = "ControlType" });
        }
    }

    public abstract class PanelType : VisualElementType
    {
        public PanelType()
        {
            Attributes.Add(new ColorAttribute("Background") { ParentElementName = "PanelType" });
        }
    }

    /// <summary>
    /// Adds Label on top of the control attributes; the expander, group box and tab item elements
    /// inherit it.
    /// </summary>
    public abstract class LabeledContentControlType : ControlType
    {
        public LabeledContentControlType()
        {
            Attributes.Add(new StringAttribute("Label") { ParentElementName = "LabeledContentControlType" });
        }
    }

    /// <summary>
    /// Root of the parameter branch. It derives straight from ElementBase, so its subclasses get
    /// none of the layout attributes. The Id attribute here is a string entry, separate from the
    /// numeric Id property.
    /// </summary>
    public abstract class ParamBaseType : ElementBase
    {
        public ParamBaseType()
        {
            Attributes.Add(new StringAttribute("Id") { ParentElementName = "ParamBase" });
            Attributes.Add(new StringAttribute("Description") { ParentElementName = "ParamBase" });
        }
    }

    /// <summary>
    /// Adds nothing. The date and label settings derive from it directly and so carry only Id and
    /// Description.
    /// </summary>
    public abstract class InputSettingBaseType : ParamBaseType
    {
        public InputSettingBaseType()
        {
        }
    }

    /// <summary>
    /// Text-based settings add Information and TextAlignment; the decimal, double and int settings
    /// add nothing further.
    /// </summary>
    public abstract class TextBaseInputSettingType : InputSettingBaseType
    {
        public TextBaseInputSettingType()
        {
            Attributes.Add(new StringAttribute("Information") { ParentElementName = "TextBaseInputSettingType" });
            Attributes.Add(new TextAlignmentEnumAttribute("TextAlignment") { ParentElementName = "TextInputSetting" });
        }
    }

    /// <summary>
    /// List settings gain Kind, ListId, IsNullable and the search, display and input modes; the
    /// single and multi list settings add nothing further.
    /// </summary>
    public abstract class ListBaseInputSettingType : InputSettingBaseType
    {
        public ListBaseInputSettingType()
        {
            Attributes.Add(new StringAttribute("Kind") { ParentElementName = "ListBaseInputSettingType" });
            Attributes.Add(new StringAttribute("ListId") { ParentElementName = "ListBaseInputSettingType" });
            Attributes.Add(new BoolAttribute("IsNullable") { ParentElementName = "ListBaseInputSettingType" });
            Attributes.Add(new ListSearchModeEnumAttribute("SearchMode") { ParentElementName = "ListBaseInputSettingType" });
            Attributes.Add(new ListDisplayModeEnumAttribute("DisplayMode") { ParentElementName = "ListBaseInputSettingType" });
            Attributes.Add(new ListInputModeEnumAttribute("InputMode") { ParentElementName = "ListBaseInputSettingType" });
        }
    }

    /// <summary>
    /// Adds nothing; the bool setting uses it as is, and the radio setting adds GroupName.
    /// </summary>
    public abstract class BoolInputSettingType : InputSettingBaseType
    {
        public BoolInputSettingType() : base()
        {
        }
    }


    /// <summary>
    /// Carries no attributes of its own.
    /// </summary>
    public abstract class ContextMenuType : ElementBase
    {
        public ContextMenuType()
        {
        }
    }

    /// <summary>
    /// Empty classes like this one get only what ElementBase gives: a registry name for the runtime
    /// type, a fresh id and an empty attribute list.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class ContextMenu_ItemsElement : ElementBase
    {
    }

    /// <summary>
    /// Inside this namespace the name ValueType refers to this class rather than System.ValueType.
    /// It adds Path, Type, DefaultLabel and MaxLength after Id and Description.
    /// </summary>
    public abstract class ValueType : ParamBaseType
    {
        public ValueType()
        {
            Attributes.Add(new StringAttribute("Path") { ParentElementName = "ValueType" });
            Attributes.Add(new ValueTypeEnumAttribute("Type") { ParentElementName = "ValueType" });
            Attributes.Add(new StringAttribute("DefaultLabel") { ParentElementName = "ValueType" });
            Attributes.Add(new IntAttribute("MaxLength") { ParentElementName = "ValueType" });
        }
    }

    /// <summary>
    /// Derives from ElementBase directly, so these three are its only attributes.
    /// </summary>
    public class ContextMenuItemElement : ElementBase
    {
        public ContextMenuItemElement()
        {
            Attributes.Add(new StringAttribute("Label") { ParentElementName = "ContextMenuItem" });
            Attributes.Add(new StringAttribute("Action") { ParentElementName = "ContextMenuItem" });
            Attributes.Add(new StringAttribute("ActionParameter") { ParentElementName = "ContextMenuItem" });
        }
    }

    /// <summary>
    /// The full list has 24 attributes, in order: the twelve visual ones, Background and
    /// Foreground, then these ten.
    /// </summary>
    public class InputElement : ControlType, IVisualElement
    {
        public InputElement()
        {
            Attributes.Add(new StringAttribute("Value") { ParentElementName = "Input" });
            Attributes.Add(new SettingAttribute("Setting") { ParentElementName = "Input" });
            Attributes.Add(new StringAttribute("Label") { ParentElementName = "Input" });
            Attributes.Add(new LabelOrientationEnumAttribute("LabelOrientation") { ParentElementName = "Input" });
            Attributes.Add(new DoubleAttribute("LabelWidth") { ParentElementName = "Input" });
            Attributes.Add(new LabelWeightEnumAttribute("LabelWeight") { ParentElementName = "Input" });
            Attributes.Add(new LabelStyleEnumAttribute("LabelStyle") { ParentElementName = "Input" });
            Attributes.Add(new LabelDecorationEnumAttribute("LabelDecoration") { ParentElementName = "Input" });
            Attributes.Add(new ColorAttribute("LabelForeground") { ParentElementName = "Input" });
            Attributes.Add(new TextWrappingEnumAttribute("LabelWrapping") { ParentElementName = "Input" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class Input_SettingElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class Input_ValueElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class Input_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// Has no constructor body, so it carries exactly the ParamBaseType and ValueType attributes.
    /// </summary>
    public class ValueElement : ValueType
    {
    }

    public class ContextMenuElement : ContextMenuType
    {
    }

    /// <summary>
    /// Attributes come in the order Id, Description, Information, TextAlignment, TextWrapping,
    /// AcceptsReturn.
    /// </summary>
    public class TextInputSettingElement : TextBaseInputSettingType, IInputSettingElement
    {
        public TextInputSettingElement() : base()
        {
            Attributes.Add(new StringAttribute("TextWrapping") { ParentElementName = "TextInputSetting" });
            Attributes.Add(new BoolAttribute("AcceptsReturn") { ParentElementName = "TextInputSetting" });
        }
    }

    public class DecimalInputSettingElement : TextBaseInputSettingType, IInputSettingElement
    {
        public DecimalInputSettingElement()
        {
        }
    }

    public class DoubleInputSettingElement : TextBaseInputSettingType, IInputSettingElement
    {
        public DoubleInputSettingElement()
        {
        }
    }

    /// <summary>
    /// Adds Format after the text-setting attributes.
    /// </summary>
    public class CurrencyInputSettingElement : TextBaseInputSettingType, IInputSettingElement
    {
        public CurrencyInputSettingElement()
        {
            Attributes.Add(new StringAttribute("Format") { ParentElementName = "CurrencyInputSetting" });
        }
    }

    public class IntInputSettingElement : TextBaseInputSettingType, IInputSettingElement
    {
        public IntInputSettingElement()
        {
        }
    }

    /// <summary>
    /// Derives from InputSettingBaseType, so it has none of the text-setting attributes.
    /// </summary>
    public class DateInputSettingElement : InputSettingBaseType, IInputSettingElement
    {
        public DateInputSettingElement()
        {
        }
    }

    public class BoolInputSettingElement : BoolInputSettingType, IInputSettingElement
    {
        public BoolInputSettingElement()
        {
        }
    }

    public class ListMultiInputSettingElement : ListBaseInputSettingType, IInputSettingElement
    {
        public ListMultiInputSettingElement()
        {
        }
    }

    public class ListSingleInputSettingElement : ListBaseInputSettingType, IInputSettingElement
    {
        public ListSingleInputSettingElement()
        {
        }
    }

    /// <summary>
    /// Adds GroupName; BoolInputSettingType contributes nothing.
    /// </summary>
    public class RadioInputSettingElement : BoolInputSettingType, IInputSettingElement
    {
        public RadioInputSettingElement()
        {
            Attributes.Add(new StringAttribute("GroupName") { ParentElementName = "RadioInputSetting" });
        }
    }

    public class LabelInputSettingElement : InputSettingBaseType, IInputSettingElement
    {
        public LabelInputSettingElement()
        {
        }
    }

    /// <summary>
    /// A button gets the visual and color attributes plus content, icon, action, action parameter
    /// and button type.
    /// </summary>
    public class ButtonElement : ControlType, IVisualElement
    {
        public ButtonElement()
        {
            Attributes.Add(new StringAttribute("Content") { ParentElementName = "Button" });
            Attributes.Add(new StringAttribute("Icon") { ParentElementName = "Button" });
            Attributes.Add(new StringAttribute("Action") { ParentElementName = "Button" });
            Attributes.Add(new StringAttribute("ActionParameter") { ParentElementName = "Button" });
            Attributes.Add(new ButtonTypeEnumAttribute("Type") { ParentElementName = "Button" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class Button_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// The list ends with Label, IsExpanded, ExpandDirection, after the control attributes.
    /// </summary>
    public class ExpanderElement : LabeledContentControlType, IVisualElement
    {
        public ExpanderElement()
        {
            Attributes.Add(new BoolAttribute("IsExpanded") { ParentElementName = "Expander" });
            Attributes.Add(new ExpandDirectionEnumAttribute("ExpandDirection") { ParentElementName = "Expander" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class Expander_ContextMenuElement : ElementBase
    {
    }

    public class GroupBoxElement : LabeledContentControlType, IVisualElement
    {
        public GroupBoxElement()
        {
            Attributes.Add(new StringAttribute("Icon") { ParentElementName = "GroupBox" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class GroupBox_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// TargetGrid and Context are plain string attributes.
    /// </summary>
    public class NavigatorElement : ControlType, IVisualElement
    {
        public NavigatorElement()
        {
            Attributes.Add(new ButtonsAttribute("Buttons") { ParentElementName = "Navigator" });
            Attributes.Add(new StringAttribute("TargetGrid") { ParentElementName = "Navigator" });
            Attributes.Add(new StringAttribute("Context") { ParentElementName = "Navigator" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class Navigator_ContextMenuElement : ElementBase
    {
    }

    public class SearchControlElement : ControlType, IVisualElement
    {
        public SearchControlElement()
        {
            Attributes.Add(new StringAttribute("TargetGrid") { ParentElementName = "SearchControl" });
            Attributes.Add(new StringAttribute("SearchText") { ParentElementName = "SearchControl" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class SearchControl_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// Derives from PanelType, so it has one Background and no Foreground.
    /// </summary>
    public class TablePanelElement : PanelType, IVisualElement
    {
        public TablePanelElement()
        {
            Attributes.Add(new DoubleAttribute("HorizontalMargin") { ParentElementName = "TablePanel" });
            Attributes.Add(new DoubleAttribute("VerticalMargin") { ParentElementName = "TablePanel" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class TablePanel_TableColumnDefinitionsElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class TablePanel_TableRowsElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class TablePanel_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// Derives from ElementBase rather than VisualElementType, so Width and the read-only
    /// IndexedName are its only attributes.
    /// </summary>
    public class TableColumnDefinitionElement : ElementBase
    {
        public TableColumnDefinitionElement()
        {
            Attributes.Add(new DoubleAttribute("Width") { ParentElementName = "TableColumnDefinition" });
            Attributes.Add(new StringAttribute("IndexedName") { ParentElementName = "TableColumnDefinition", IsAttributeReadOnly = true });
        }
    }

    /// <summary>
    /// Inherits the twelve visual attributes and adds none.
    /// </summary>
    public class TableRowElement : VisualElementType
    {
    }

    /// <summary>
    /// Implements IVisualElement but derives from ElementBase, so ColumnSpan is its only attribute.
    /// </summary>
    public class TableBlankElement : ElementBase, IVisualElement
    {
        public TableBlankElement()
        {
            Attributes.Add(new IntAttribute("ColumnSpan") { ParentElementName = "TableBlankElement" });
        }
    }

    public class TabControlElement : ControlType, IVisualElement
    {
        public TabControlElement()
        {
            Attributes.Add(new BoolAttribute("IsExpanded") { ParentElementName = "TabControl" });
            Attributes.Add(new StringAttribute("SelectedIndex") { ParentElementName = "TabControl" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class TabControl_ItemsElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class TabControl_ContextMenuElement : ElementBase
    {
    }

    public class TabItemElement : LabeledContentControlType
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class TabItem_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// The Name attribute is an entry in Attributes, separate from the Name property filled from
    /// the registry; GetAttributeByName("name") returns the attribute.
    /// </summary>
    public class DataGridElement : ControlType, IVisualElement
    {
        public DataGridElement()
        {
            Attributes.Add(new StringAttribute("Name") { ParentElementName = "DataGrid" });
            Attributes.Add(new BoolAttribute("DisplayAlternatingRows") { ParentElementName = "DataGrid" });
            Attributes.Add(new BoolAttribute("AutoGenerateColumns") { ParentElementName = "DataGrid" });
            // These two pass a second constructor argument, true, which the other BoolAttributes
            // here leave out.
            Attributes.Add(new BoolAttribute("CanUserAddRows", true) { ParentElementName = "DataGrid" });
            Attributes.Add(new BoolAttribute("CanUserDeleteRows", true) { ParentElementName = "DataGrid" });
            Attributes.Add(new SelectionModeEnumAttribute("SelectionMode") { ParentElementName = "DataGrid" });
            Attributes.Add(new StringAttribute("Items") { ParentElementName = "DataGrid" });
            Attributes.Add(new IntAttribute("SelectedIndex") { ParentElementName = "DataGrid" });
            Attributes.Add(new StringAttribute("SelectedItem") { ParentElementName = "DataGrid" });
            Attributes.Add(new StringAttribute("SelectedItems") { ParentElementName = "DataGrid" });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class DataGrid_ColumnGroupsElement : ElementBase
    {
    }

    /// <summary>
    /// Its Id is a string attribute, distinct from the numeric Id property.
    /// </summary>
    public class ColumnGroupElement : ElementBase
    {
        public ColumnGroupElement()
        {
            Attributes.Add(new StringAttribute("Label") { ParentElementName = "ColumnGroup" });
            Attributes.Add(new StringAttribute("Id") { ParentElementName = "ColumnGroup" });
            Attributes.Add(new StringAttribute("IndexedName") { ParentElementName = "ColumnGroup", IsAttributeReadOnly = true });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class DataGrid_ColumnsElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class DataGrid_ContextMenuElement : ElementBase
    {
    }

    /// <summary>
    /// Derives from ElementBase, so it declares its own Width and Accessibility instead of
    /// inheriting the visual set.
    /// </summary>
    public class InputColumnElement : ElementBase
    {
        public InputColumnElement()
        {
            Attributes.Add(new DoubleAttribute("Width") { ParentElementName = "InputColumn" });

            Attributes.Add(new StringAttribute("Value") { ParentElementName = "InputColumn" });
            Attributes.Add(new SettingAttribute("Setting") { ParentElementName = "InputColumn" });
            Attributes.Add(new StringAttribute("Label") { ParentElementName = "InputColumn" });
            Attributes.Add(new RightTypeEnumAttribute("Accessibility") { ParentElementName = "InputColumn" });
            Attributes.Add(new StringAttribute("CellAccessibility") { ParentElementName = "InputColumn" });

            Attributes.Add(new TextWrappingEnumAttribute("HeaderTextWrapping") { ParentElementName = "InputColumn" });

            Attributes.Add(new StringAttribute("ColumnGroupId") { ParentElementName = "InputColumn" });
            Attributes.Add(new BoolAttribute("DisplayFooterTotal") { ParentElementName = "InputColumn" });

            Attributes.Add(new StringAttribute("IndexedName") { ParentElementName = "InputColumn", IsAttributeReadOnly = true });
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class InputColumn_SettingElement : ElementBase
    {
    }

    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class InputColumn_ValueElement : ElementBase
    {
    }

    public class PamlElement : ElementBase
    {
        /// <summary>
        /// Holds child elements; it is readonly and Elements has no setter, so callers add to this
        /// one list.
        /// </summary>
        private readonly List<ElementBase> _elements;

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<ElementBase> Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// Passing ROOTELEMENTID gives the root id 0 without advancing the counter, and ParentId is
        /// set to the same value. The name still comes from the registry.
        /// </summary>
        public PamlElement() : base(ROOTELEMENTID)
        {
            ParentId = ROOTELEMENTID;
            _elements = new List<ElementBase>();
        }
    }

    public class ValuesElement : ElementBase
    {
    }

    public class InputSettingsElement : ElementBase
    {
    }

    /// <summary>
    /// A form gets the control attributes plus Title and ResizeMode; unlike the other controls, it
    /// does not implement IVisualElement.
    /// </summary>
    public class FormElement : ControlType
    {
        public FormElement()
        {
            Attributes.Add(new StringAttribute("Title") { ParentElementName = "Form" });
            Attributes.Add(new ResizeModeEnumAttribute("ResizeMode") { ParentElementName = "Form" });
        }
    }

    /// <summary>
    /// The parameterless constructor takes the name from the registry; the string constructor uses
    /// the given name and falls back to the registry only when that name is null.
    /// </summary>
    public class RawElement : ElementBase
    {
        public RawElement()
            : base()
        {
        }

        public RawElement(string name)
            : base(name)
        {
        }
    }
}
