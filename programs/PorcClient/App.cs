using System;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.UIContracts.Menus;
using Lanlavik.Progiciel;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;

// The lookup kinds that the library's code opens by id (LookupKindsManagerInternal.GetKind finds them in this
// dictionary, merged at the start by InitializerManager). The client registers them: the library's own initializers
// run in the application server's start as well, which has no WPF.
[assembly: InitializerLookup("LookupKinds.xaml")]

namespace Lanlavik.Porc.Client
{
    /// <summary>
    /// The Porc client: its start (014's Application) opens the session (login, domain, licence check), then the main
    /// window whose shell shows the main menu (<see cref="Main"/>) and the Porc ribbon, and opens the forms.
    /// </summary>
    public class App : POApplicationBase
    {
        /// <summary>
        /// Registers the startup initialiser of the Porc core (its commands, data providers and, after the login, the
        /// user's Porc context).
        /// </summary>
        public App()
        {
            RegisterStartupInitializer(new POCoreStartupInitializer());
        }

        public override RadicalApplication RadicalApplication
        {
            get { return RadicalApplication.PO; }
        }

        /// <summary>The application's radical.</summary>
        public override int ProductCode
        {
            get { return (int)RadicalApplication.PO; }
        }

        public override Type GetMainMenuType()
        {
            return typeof(Main);
        }

        public override Type GetToolBarType()
        {
            return typeof(ToolBarAction);
        }

        [STAThread]
        private static void Main()
        {
            new App().Run();
        }
    }
}
