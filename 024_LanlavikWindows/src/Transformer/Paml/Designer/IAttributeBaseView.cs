using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
  /// <summary>
  /// View of an editable attribute of a designer element, as shown in the property grid.
  /// </summary>
  public interface IAttributeBaseView
  {
    string ParentElementName { get; }

    string Name { get; }

    string Category { get; set; }

    bool IsAttributeReadOnly { get; set; }

    bool IsDefaultValue { get; set; }

    /// <summary>
    /// True when the value comes from a binding.
    /// </summary>
    bool IsBinded { get; set; }

    bool IsVisibleInEditor { get; set; }

    bool HasPropertyGridFocus { get; set; }

    /// <summary>
    /// Identifier of the current value, which SetDataValue replaces.
    /// </summary>
    string ValueId { get; set; }

    /// <summary>
    /// Change la valeur d'une valeur par sa dataValueid.
    /// </summary>
    /// <param name="dataValueId">Id de dataValue.</param>
    void SetDataValue(string dataValueId);

    /// <summary>
    /// La vue parent.
    /// </summary>
    object ParentView { get; }
  }
}
