/*
 * Provides a context-valued view property. Values are read through the base property, and a view
 * with no value of its own falls back to the static DefaultContext of TContext. Every read also
 * registers the view with the context manager for that default context.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public class UIContextValueProperty<TEntity, TEntityView, TContext> : ViewValueProperty<TEntity, TEntityView, TContext>,
                                                                        IUIContextValuePropertyDescriptor
    where TEntity : class
    where TEntityView : ViewBase<TEntity>
    where TContext : UIContextBase<TContext>, new() {

    public UIContextValueProperty(string name)
      : base(name) {
    }

    //---------------------------------------------------------------------------

    protected override TContext GetValue(TEntityView view) {
      // The view is registered with the context manager so it is told of every change of the
      // default context.
      UIContextManager.Instance.Register(UIContextBase<TContext>.DefaultContext, view, this);
      return base.GetValue(view);
    }

    protected override TContext GetDefaultValue(TEntityView view) {
      // A view with no value of its own shows the static DefaultContext of the context type.
      return UIContextBase<TContext>.DefaultContext;
    }

    //---------------------------------------------------------------------------

    PropertyChangingResult IUIContextValuePropertyDescriptor.OnChanging(object view, object currentValue, object proposedValue) {
      // This is the untyped entry of the descriptor interface. Both values are cast to TContext,
      // so a value of another type throws InvalidCastException, while null passes through.
      return this.OnChanging(view, (TContext)currentValue, (TContext)proposedValue);
    }
  }
}
