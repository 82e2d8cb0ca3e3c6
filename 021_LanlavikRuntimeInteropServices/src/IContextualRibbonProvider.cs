using System;
using Lanlavik.Windows.Input;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// Providers are disposable so that ribbon groups built for a contextual tab can be released
    /// when the tab goes away.
    /// </summary>
    public interface IContextualRibbonProvider : IDisposable
    {
        /// <summary>
        /// Gets groups verbs relative to the tool bar.
        /// </summary>
        ToolBarContextualTabGroupAction GetContextualRibbon(object sender);

        /// <summary>
        /// Gets any required object that will set as a datacontext for the groups verbs.
        /// </summary>
        object GetContextualRibbonDataContext(object sender);
    }
}
