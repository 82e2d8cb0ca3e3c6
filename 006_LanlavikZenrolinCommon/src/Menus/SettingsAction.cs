using Lanlavik.Windows.Input;

namespace Lanlavik.Zenrolin.Common.Menus
{
    /// <summary>
    /// Settings menu of the IM tool: the WPF settings of the maintained application.
    /// </summary>
    public class SettingsAction : Action
    {
        public SettingsAction()
        {
            Items.Add(MainAction.FormItem<SaisieGestionWPFForm>());
        }
    }
}
