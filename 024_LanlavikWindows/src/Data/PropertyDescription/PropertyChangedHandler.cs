using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Follows the change of a property's value (the view as sender), as a view property given it at construction calls it.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public delegate void PropertyChangedHandler<TEntity, TEntityView, TPropertyValue>(object sender, UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> e)
        where TEntity : class
        where TEntityView : ViewBase<TEntity>;
}
