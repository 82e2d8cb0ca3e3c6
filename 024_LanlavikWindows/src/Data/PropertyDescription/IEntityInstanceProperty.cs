/*
 * Entity instance property descriptor with lifecycle hooks that each take the view as object:
 * validating, validated, initialized, default values, preview and edit, preview and delete, and
 * raising property changes. Most hooks are paired with an Internal form that returns bool or
 * reports handled through an out flag. OnValidated and OnRaisePropertiesChanged have no such pair.
 */
using System.Globalization;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IEntityInstanceProperty : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    ValidationViewResult OnValidating(object view, bool isChildInError, CultureInfo cultureInfo);
    ValidationViewResult OnValidatingInternal(object view, bool isChildInError, CultureInfo cultureInfo, out bool handled);
    void OnValidated(object view);
    void OnInitialized(object view);
    bool OnInitializedInternal(object view);
    /// <summary>
    /// The out viewIsRecordable flag is set by the implementation when defaults are applied to the
    /// entity.
    /// </summary>
    void SetDefaultValues(object view, object entity, out bool viewIsRecordable);
    bool SetDefaultValuesInternal(object view, object entity, out bool viewIsRecordable);
    bool OnPreviewEdit(object view);
    bool OnPreviewEditInternal(object view);
    void OnEdit(object view);
    bool OnEditInternal(object view);
    bool OnPreviewDelete(object view);
    bool OnPreviewDeleteInternal(object view);
    void OnDelete(object view);
    bool OnDeleteInternal(object view);
    void OnRaisePropertiesChanged(object view);
  }
}
