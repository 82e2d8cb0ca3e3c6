using System.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The element standing for the lookup control of a <see cref="LookupHelper"/>: its manager's control.
    /// </summary>
    internal class LookupHelperControl : FrameworkElement, ILookupManagerProvider
    {
        private readonly LookupHelper _parent;

        internal LookupHelperControl(LookupHelper parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// The helper this element stands for.
        /// </summary>
        internal new LookupHelper Parent
        {
            get { return _parent; }
        }

        LookupManagerBase ILookupManagerProvider.Manager
        {
            get { return _parent.Manager; }
        }
    }
}
