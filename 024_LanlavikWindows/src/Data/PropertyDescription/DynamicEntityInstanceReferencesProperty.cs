using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Stands for all the reference properties of the dynamic views: their events are raised and handled here.
    /// </summary>
    public sealed class DynamicEntityInstanceReferencesProperty : EntityReferenceProperty<DynamicEntity, DynamicView, DynamicEntity, DynamicView>
    {
        internal DynamicEntityInstanceReferencesProperty()
            : base("thisReferences")
        {
        }

        /// <summary>
        /// A property of a dynamic list module is to be loaded: raised here under the name of that property, the handled
        /// state going back to the module's event.
        /// </summary>
        internal void OnLoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<UIListModule<DynamicEntity, DynamicView, UIListModuleManager>> e)
        {
            LoadingOnVisibleEventArgs<DynamicView> args = new LoadingOnVisibleEventArgs<DynamicView> { PropertyName = e.PropertyName };
            OnLoadingValueOnVisible(sender, args);
            e.Handled = args.Handled;
        }
    }
}
