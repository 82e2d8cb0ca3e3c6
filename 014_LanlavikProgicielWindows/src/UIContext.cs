/*
 * Generic UI context that exposes the current application's RadicalApplication, read from
 * Application.Current on each access.
 */
namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;

    public class UIContext<TSelf> : UIContextBase<TSelf>
        where TSelf : UIContext<TSelf>, new()
    {
        public RadicalApplication RadicalApplication
        {
            get { return Application.Current.RadicalApplication; }
        }
    }
}
