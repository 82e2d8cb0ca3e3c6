using System.Windows.Input;
using Lanlavik.Windows.Commands;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Combobox du ruban exposant la commande résolue par CommandSourceHelper
    /// </summary>
    public class ExtendedRibbonComboBox : RibbonComboBox, ICommandSource, IExtendedRibbonCommandSource
    {
        /// <summary>
        /// Explicit implementation, so ICommandSource callers get the command resolved by
        /// CommandSourceHelper. The Command property on the class itself still returns the raw
        /// value.
        /// </summary>
        ICommand ICommandSource.Command
        {
            get { return CommandSourceHelper.GetCommand(base.Command); }
        }
    }
}
