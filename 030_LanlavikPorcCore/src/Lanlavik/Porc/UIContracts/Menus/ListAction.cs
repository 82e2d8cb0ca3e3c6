using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.UIContracts.Menus
{
	/// <summary>
	/// Tree of the reference lists that the list manager (<see cref="Lanlavik.Porc.Common.POCommands.ShowListCommand"/>) offers:
	/// one action per list form, opening it through its form proxy. The remarks form (InputRemarkForm) is not one of them:
	/// InputRemarkModule.AddRemarkCommand opens it with a remark lookup's LookupRemarkModule, from which alone it makes its module.
	/// </summary>
	public class ListAction : Action
	{
		public ListAction()
		{
			Add(UIFormProxy<InputCrossBreedFormProxy>.ShowCommand);
			Add(UIFormProxy<InputRemarkTattooingFormProxy>.ShowCommand);
			Add(UIFormProxy<InputRemarksCategoryTattooingFormProxy>.ShowCommand);
			Add(UIFormProxy<InputHealthReasonFormProxy>.ShowCommand);
			Add(UIFormProxy<InputHealthProtocolFormProxy>.ShowCommand);
			Add(UIFormProxy<InputVeterinaryProductFormProxy>.ShowCommand);
		}

		private void Add(UIFormProxyCommand command)
		{
			// The form's resource key is its type name under Lanlavik.Porc (e.g. Core.Genetic.Lists.InputCrossBreedForm).
			string key = ((UIFormProxy)command.Owner).TypeName.Substring("Lanlavik.Porc.".Length);
			Items.Add(new Action { Header = ApplicationResources.Instance.GetString(key), Uid = "x_list_" + key, Command = command });
		}
	}
}
