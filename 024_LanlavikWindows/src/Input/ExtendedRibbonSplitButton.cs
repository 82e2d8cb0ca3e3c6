/*
 * Ribbon split button that also acts as a WPF ICommandSource: its explicit Command passes the
 * ribbon's own Command through CommandSourceHelper.GetCommand and returns the result.
 */
using System.Windows.Input;

using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Boutons de type splitbutton : https://ribboncontrols.codeplex.com/wikipage?title=RibbonSplitButton
    /// </summary>
    public class ExtendedRibbonSplitButton : RibbonSplitButton, ICommandSource, IExtendedRibbonCommandSource
    {
        #region ICommandSource members

        /// <summary>
        /// <see cref="P:System.Windows.Input.ICommandSource.Command" />.
        /// </summary>
        ICommand ICommandSource.Command
        {
            get { return Lanlavik.Windows.Commands.CommandSourceHelper.GetCommand(base.Command); }
        }
        #endregion
    }
}
