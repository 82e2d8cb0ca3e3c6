using System.Windows.Input;
using Lanlavik.Windows.Input;

namespace Lanlavik.Zenrolin.Common.Menus
{
    /// <summary>
    /// Main toolbar of the IM tool: one tab with the support commands of <see cref="ToolBarCommands"/> (the plug-ins
    /// add their own tabs when the application has started).
    /// </summary>
    public class ToolBarAction : ToolBarRootAction
    {
        /// <summary>
        /// Builds the tab from the commands that the application set at its start.
        /// </summary>
        public ToolBarAction()
        {
            var group = new ToolBarGroupAction();
            Add(group, "AdminSwitch", ToolBarCommands.AdminSwitchCommand);
            Add(group, "CheckBackUpsBase", ToolBarCommands.CheckBackUpsBase);
            Add(group, "CheckFolderRights", ToolBarCommands.CheckFolderRightsCommand);
            Add(group, "FetchLogs", ToolBarCommands.FetchLogsCommand);
            Add(group, "DiagnosticForm", ToolBarCommands.DiagnosticFormCommand);
            Add(group, "DebugAppli", ToolBarCommands.DebugAppliCommand);

            var tab = new ToolBarTabAction { ToolBarActionId = "IM_Home", Header = ApplicationResources.Instance.GetString("Main.ToolBar.Home") };
            tab.Groups.Add(group);
            Tabs.Add(tab);
        }

        private static void Add(ToolBarGroupAction group, string name, ICommand command)
        {
            group.Controls.Add(new ToolBarButtonAction { ToolBarActionId = "IM_" + name, Header = ApplicationResources.Instance.GetString("Main.ToolBar." + name), Command = command });
        }
    }
}
