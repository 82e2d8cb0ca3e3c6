/*
 * Read-only descriptor for a member of the entity that holds a child entity, exposed to the view
 * as a child view of type TPropertyValueView. Reading goes through the lazy-load path of the
 * read-only base. CreateViewFromEntity is the one path that replaces the child object: it sets the
 * entity member by reflection inside an edit of the host view and then notifies the change.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using System;
  using Lanlavik.Data;
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  ///<summary>
  ///  Défini une propriété d'une entité qui référence un enfant de l'entité courante.
  ///</summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public abstract class ReferencePropertyDescriptor<TEntity, TEntityView, TPropertyValue, TPropertyValueView> : ReadOnlyPropertyDescriptor<TEntity, TEntityView, TPropertyValueView>,
                                                                                                                IPropertyDescriptorTypeProvider
    where TEntity : class
    where TEntityView : ViewBase<TEntity>
    where TPropertyValue : class
    where TPropertyValueView : IViewBase<TPropertyValue> {

    public ReferencePropertyDescriptor(string name)
      : base(name) {
    }

    //---------------------------------------------------------------------------
    /// <summary>
    ///   ATTENTION a pas utiliser ! fonction interne
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void CreateViewFromEntity(TEntityView hostView, TPropertyValue entity) {
      // The host view supplies the entity whose member is replaced.
      if (hostView == null) {
        throw new ArgumentNullException("hostView");
      }
      TEntity entityObject = hostView.Entity;
      // The member is found by the descriptor name on the runtime type of the entity, so a derived
      // entity type can supply it.
      System.Reflection.PropertyInfo pi = entityObject.GetType().GetProperty(this.Name);
      // A read-only member cannot be set by reflection, so it is rejected before any edit begins.
      if (!pi.CanWrite) {
        throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "You need a setter on the property '{0}' business.", this.Name));
      }
      // If starting the edit raises a warning exception, the call returns without changing the
      // entity or raising anything.
      try {
        hostView.BeginEdit();
      } catch (IWWarningException) {
        return;
      }

      TPropertyValueView EntityChildView = default(TPropertyValueView);
      // The current child view is fetched only when the child is cleared; GetValue can itself
      // raise a load on visible.
      if (entity == null) {
        EntityChildView = GetValue(hostView);
      }
      if (EntityChildView != null) {
        // The old child's pending edit is cancelled before its entity is detached.
        EntityChildView.CancelEdit();
      }
      // The new child, or null, is written straight into the host entity.
      pi.SetValue(entityObject, entity, null);
      // After clearing, the old child view is released from its owner.
      if ((entity == null) && (EntityChildView != null)) {
        ((IOwnedBindableObjectBaseInternal)EntityChildView).ResetOwner();
      }
      // Raised in every case that gets past BeginEdit, so bindings reread the child view.
      RaiseProperty(hostView);
    }

    //---------------------------------------------------------------------------

    Type IPropertyDescriptorTypeProvider.GetViewType() {
      // Reports the child view type instead of the entity type, for callers that build views by
      // descriptor.
      return typeof(TPropertyValueView);
    }
  }
}
