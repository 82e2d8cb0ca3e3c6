/*
 * Descriptor for a plain value held on the wrapped entity. Reads and writes go through the view to
 * the entity, while change events, nullability and input settings come from the value descriptor
 * base.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public class EntityValueProperty<TEntity, TEntityView, TPropertyValue> : ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue>,
                                                                           IEntityPropertyDescriptor
    where TEntity : class
    where TEntityView : ViewBase<TEntity> {
    public EntityValueProperty(string name)
      : base(name) {
      // nothing
    }

    //---------------------------------------------------------------------------

    protected override TPropertyValue GetValue(TEntityView view) {
      // Reads the entity member by name; a null view throws here, unlike the read-only descriptor,
      // which checks for it first.
      return view.ReadInEntity<TPropertyValue>(this.Name);
    }

    protected override void SetValue(TEntityView view, TPropertyValue value) {
      // Writes pass the descriptor itself, whereas reads pass only its name.
      view.WriteInEntity(this, value);
    }
  }
}
