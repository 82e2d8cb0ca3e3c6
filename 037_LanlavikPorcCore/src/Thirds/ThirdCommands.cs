/*
 * Holds a command that opens the third input form as a 900-wide dialog, passing the parameter as
 * an IUIModule (null if it is not one), and then disposes the form.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using System.Windows;

namespace Lanlavik.Porc.Core.Thirds
{
    public static class ThirdCommands
    {
        public static readonly DelegateCommand AddThirdCommand = new DelegateCommand(AddThirdCommand_Execute);

        private static void AddThirdCommand_Execute(object parameter)
        {
            using (InputThirdForm input = new InputThirdForm(parameter as IUIModule))
            {
                input.Width = 900;
                input.ShowDialog(false);
            }
        }
    }
}
