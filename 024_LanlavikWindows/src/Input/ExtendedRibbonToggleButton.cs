/*
 * A ribbon toggle button that explicitly reimplements ICommandSource.Command, so code reading it
 * through that interface gets what CommandSourceHelper.GetCommand returns for the button's own
 * Command.
 */
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// ICommand extended RibbonButton
    /// </summary>
    public class ExtendedRibbonToggleButton : RibbonToggleButton, ICommandSource, IExtendedRibbonCommandSource
    {

        /// <summary>
        /// Only callers that cast to ICommandSource get this value; the public Command property is
        /// unchanged.
        /// </summary>
        ICommand ICommandSource.Command
        {
            get { return CommandSourceHelper.GetCommand(this.Command); }
        }

        public ExtendedRibbonToggleButton()
        { 
        }

    }

}
