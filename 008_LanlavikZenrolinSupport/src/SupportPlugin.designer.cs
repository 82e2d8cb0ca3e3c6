namespace Lanlavik.Zenrolin.Support
{
    using Lanlavik.Zenrolin.Common;
    using Lanlavik.Zenrolin.Support;
    using Lanlavik.Zenrolin.Support.GestionSQLServer;
    using Lanlavik.Windows.Input;
    
    /// <summary>
    /// This class provide the activation of the plugin for the maint application
    /// </summary>
    public class SupportPlugin : MaintPluginBase
    {
        #region Constructors
        public SupportPlugin()
        {
            if (!string.IsNullOrEmpty(InfosApplication.RadicalAppli)
                && !string.IsNullOrEmpty(InfosApplication.InstallDirectoryPath))
            {
                InfosApplication.DiagnosticList.Add(new DiagnosticInfo()
                {
                    AssemblyName = "IM.Support.UI.Plugin",
                    FormTypeName = "Lanlavik.Zenrolin.Support.GestionConnexionReseauForm",
                    ModuleTypeName = "Lanlavik.Zenrolin.Support.GestionConnexionReseauModule",
                    Title = "Support.GestionConnexionReseauForm.Network"
                });
                InfosApplication.DiagnosticList.Add(new DiagnosticInfo()
                {
                    AssemblyName = "IM.Support.UI.Plugin",
                    FormTypeName = "Lanlavik.Zenrolin.Support.GestionServicesForm",
                    ModuleTypeName = "Lanlavik.Zenrolin.Support.GestionServicesModule",
                    Title = "Support.GestionServicesForm.Services"
                });

                if (!string.IsNullOrEmpty(InfosApplication.DataBaseDirectoryPath))
                {
                    InfosApplication.DiagnosticList.Add(new DiagnosticInfo()
                    {
                        AssemblyName = "IM.Support.UI.Plugin",
                        FormTypeName = "Lanlavik.Zenrolin.Support.GestionSQLServerForm",
                        ModuleTypeName = "Lanlavik.Zenrolin.Support.GestionSQLServerModule",
                        Title = "Support.GestionSQLServerForm.SqlServer"
                    });
                }
            }
        }
        #endregion

        #region IMaintPlugin Members
        /// <summary>
        /// Gets the tool bar description.
        /// </summary>
        /// <value>The tool bar.</value>
        /// <returns>The tool bar description.</returns>
        public override ToolBarRootAction ToolBar
        {
            get { return null; }
        }
        #endregion
    }
}
