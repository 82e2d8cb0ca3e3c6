using System;
using System.Collections.Generic;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Data of <see cref="HelpToggleButton.CompleteHelpButtonActions"/>: the actions a handler adds after the help entry.
    /// </summary>
    public class CompleteHelpButtonActionsEventArgs : EventArgs
    {
        /// <summary>
        /// The actions to add, or null for none.
        /// </summary>
        public List<Action> Actions { get; set; }
    }
}
