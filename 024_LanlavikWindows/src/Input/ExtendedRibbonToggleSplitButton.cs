using System.Windows.Input;

using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Représente un bloc divisé basculable, auquel peuvent être attachés
    /// un mécanisme d'activation et des commandes.
    /// </summary>
    public class ExtendedRibbonToggleSplitButton : Lanlavik.Windows.Controls.RibbonToggleSplitButton, ICommandSource, IExtendedRibbonCommandSource
    {
        #region ICommandSource members

        /// <summary>
        /// <see cref="P:System.Windows.Input.ICommandSource.Command" />.
        /// </summary>
        ICommand ICommandSource.Command
        {
            // Same rule as the split button: ICommandSource exposes the helper's result rather
            // than the raw base Command.
            get { return Lanlavik.Windows.Commands.CommandSourceHelper.GetCommand(base.Command); }
        }
        #endregion
    }
}
