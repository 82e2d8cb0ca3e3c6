/*
 * Event data carrying a contextual toolbar tab group action, settable by handlers.
 */
using System;
using Lanlavik.Windows.Input;

namespace Lanlavik.Reporting.Rendering
{
    public class ContextualToolBarEventArgs : EventArgs
    {
        public ToolBarContextualTabGroupAction ContextualTab { get; set; }
    }
}
