/*
 * Concrete reference descriptor that adds nothing to the inherited behavior. It closes the generic
 * chain so the descriptor can be created, and marks it with IEntityPropertyDescriptor as a
 * property backed by the entity rather than by the view.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using Lanlavik.Windows.Data.Internal;

  ///<summary>
  ///  Défini une propriété d'une entité qui référence un enfant de l'entité courante.
  ///</summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public class EntityReferenceProperty<TEntity, TEntityView, TPropertyValue, TPropertyValueView> : ReferencePropertyDescriptor<TEntity, TEntityView, TPropertyValue, TPropertyValueView>,
                                                                                                    IEntityPropertyDescriptor
    where TEntity : class
    where TEntityView : ViewBase<TEntity>
    where TPropertyValue : class
    where TPropertyValueView : IViewBase<TPropertyValue> {

    /// <summary>
    /// The name must match a property on TEntity, because the base looks it up by reflection when
    /// it replaces the child entity.
    /// </summary>
    public EntityReferenceProperty(string name)
      : base(name) {
      // nothing
    }
  }
}
