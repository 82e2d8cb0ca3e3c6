using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised when the value of a property loaded on demand must be loaded (its view became visible).
    /// </summary>
    public class LoadingOnVisibleEventArgs<TEntityView> : WeakEventArgs
    {
        /// <summary>
        /// The view holding the property.
        /// </summary>
        public TEntityView ParentView { get; set; }

        /// <summary>
        /// The name of the property to load.
        /// </summary>
        public string PropertyName { get; set; }
    }
}
