#region Using Directives



#endregion

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Event exchanged when an extendedtabcontroller item notify selection changing.
    /// </summary>
    public class SelectionChangingEventArgs : System.ComponentModel.CurrentChangingEventArgs
    {
        #region Properties
        /// <summary>
        /// Current extendedtabitem
        /// </summary>
        public ExtendedTabItem CurrentTabItem { get; private set; }

        /// <summary>
        /// Target extendedtabitem
        /// </summary>
        public ExtendedTabItem TargetTabItem { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// A new instance of selectionchangingeventargs
        /// </summary>
        /// <param name="currentTabItem">Current tabitem</param>
        /// <param name="targetTabItem">Target tabitem</param>
        public SelectionChangingEventArgs(ExtendedTabItem currentTabItem, ExtendedTabItem targetTabItem)
            : base(true)
        {
            // Passing true to the base constructor makes the change cancellable, so a handler can
            // set Cancel to keep the current tab selected. Either tab item may be null; nothing
            // here checks them.
            this.CurrentTabItem = currentTabItem;
            this.TargetTabItem = targetTabItem;
        }
        #endregion
    }
}
