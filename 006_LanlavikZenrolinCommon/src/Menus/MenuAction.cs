using Lanlavik.Windows.Input;

namespace Lanlavik.Zenrolin.Common.Menus
{
    /// <summary>
    /// Root of a menu built in code: its root actions are its items.
    /// </summary>
    public class MenuAction : Action
    {
        /// <summary>
        /// Adds an action at the root of the menu.
        /// </summary>
        public void AddRootAction(Action action)
        {
            Items.Add(action);
        }
    }
}
