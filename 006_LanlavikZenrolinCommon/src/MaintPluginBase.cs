using Lanlavik.Windows.Input;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Default base class for plugins.
    /// </summary>
    public abstract class MaintPluginBase : DisposableBase, IMaintPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaintPluginBase"/> class.
        /// </summary>
        public MaintPluginBase()
        {
        }

        #region IMaintPlugin Members

        /// <summary>
        /// Gets the <see cref="ToolBarRootAction"/>.
        /// </summary>
        public abstract ToolBarRootAction ToolBar
        {
            // Each plugin supplies its own toolbar root; the base class gives no default.
            get;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// <see cref="DisposableBase.DisposeManagedResources()" />
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Derived plugins overriding this must still call the base so DisposableBase finishes
            // its own cleanup.
            base.DisposeManagedResources();
        }

        #endregion
    }
}
