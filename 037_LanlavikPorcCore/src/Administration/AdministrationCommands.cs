/*
 * Exposes two static commands that each open InputPOProfileForm as a modal dialog over the module
 * passed as the command parameter. They differ only in the string handed to ShowDialog, "0" or
 * "1"; the form's ParamChanged handler treats "1" as integrated profile entry and anything else as
 * ordinary entry.
 */
namespace Lanlavik.Porc.Core.Administration
{
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Commands;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Lookups.Internal;

	/// <summary>
	/// Commands for Administration UI objects.
	/// </summary>
	public static class AdministrationCommands
	{
		/// <summary>
		/// Add profile.
		/// </summary>
		public static readonly DelegateCommand AddProfileCommand =
			new DelegateCommand(AddProfileCommand_Execute);

		private static void AddProfileCommand_Execute(object parameter)
		{
			// When the parameter is not an IUIModule, the `as` cast yields null and the form
			// creates its own module instead of fetching one from the provider; the using block
			// disposes the form once the dialog closes.
			using (InputPOProfileForm userForm = new InputPOProfileForm(parameter as IUIModule))
			{
				userForm.ShowDialog(false, "0");
			}
		}

		/// <summary>
		/// Add integretated profile.
		/// </summary>
		public static readonly DelegateCommand AddIntegratedProfileCommand =
			new DelegateCommand(AddIntegratedProfileCommand_Execute);

		private static void AddIntegratedProfileCommand_Execute(object parameter)
		{
			using (InputPOProfileForm userForm = new InputPOProfileForm(parameter as IUIModule))
			{
				userForm.ShowDialog(false, "1");
			}
		}
	}
}
