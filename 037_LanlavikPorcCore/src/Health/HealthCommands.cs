/*
 * Exposes two static commands that each open a modal input form, one for health reasons and one
 * for veterinary products, passing the command parameter to the form as its owning UI module.
 */
namespace Lanlavik.Porc.Core.Health
{
    /// <summary>
    /// Health specific commands.
    /// </summary>
    public class HealthCommands
    {
        public static readonly Lanlavik.Windows.Input.DelegateCommand AddHealthReasonCommand = new Lanlavik.Windows.Input.DelegateCommand(AddHealthReasonCommand_Execute);

        /// <summary>Is called when the [AddHealthReasonCommand] is executed.</summary>
        private static void AddHealthReasonCommand_Execute(object parameter)
        {
            // The parameter is cast with "as", so anything that is not a module reaches the form
            // as null; the using block disposes the form once the dialog returns.
            using (var form = new Lists.InputHealthReasonForm(parameter as Lanlavik.Windows.Data.Internal.IUIModule))
            {
                form.ShowDialog(false);
            }
        }

        public static readonly Lanlavik.Windows.Input.DelegateCommand AddVeterinaryProductCommand = new Lanlavik.Windows.Input.DelegateCommand(AddVeterinaryProductCommand_Execute);

        /// <summary>Is called when the [AddVeterinaryProductCommand] is executed.</summary>
        private static void AddVeterinaryProductCommand_Execute(object parameter)
        {
            using (var form = new Lists.InputVeterinaryProductForm(parameter as Lanlavik.Windows.Data.Internal.IUIModule))
            {
                form.ShowDialog(false);
            }
        }
    }
}
