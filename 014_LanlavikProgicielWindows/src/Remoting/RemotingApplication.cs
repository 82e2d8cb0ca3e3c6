namespace Lanlavik.Progiciel.Windows.Remoting
{
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Win32;
    using Lanlavik.Runtime.Remoting;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Remoting;
    using Lanlavik.Windows.Themes;
    using System;
    using System.ServiceModel;
    using System.Windows;

    /// <summary>
    /// Classe de base pour les applications Remoting.
    /// </summary>
    /// <typeparam name="TApplication">Le type de l'application</typeparam>
    public abstract class RemotingApplication<TApplication> : RemotingApplicationBase<TApplication> where TApplication : ApplicationBase, new()
    {
        /// <summary>
        /// La fenêtre principale a déjà été intialisée.
        /// </summary>
        private bool _mainWindowInitialised;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotingApplication{TApplication}"/> class.
        /// </summary>
        public RemotingApplication()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            // BellatroUtilFileName is replaced with a full path under the application base directory,
            // so a second construction would combine an already rooted name again.
            BellatroUtil.BellatroUtilFileName = System.IO.Path.Combine(appPath, BellatroUtil.BellatroUtilFileName);
        }

        /// <summary>
        /// Initialise l'application.
        /// </summary>
        protected override void Initialize()
        {
            // The base initialization runs first. The main window is then created only once per
            // instance, even when Initialize is called several times.
            base.Initialize();

            // Crée la fenêtre principale si elle n'existe pas.
            if (!_mainWindowInitialised)
            {
                Window mainWindow = new Window();
                Application.Current.MainWindow = mainWindow;
                _mainWindowInitialised = true;
            }

            // The theme is reloaded only when the stored skin differs from the current one; this
            // avoids reloading resources on each Initialize.
            ThemeIds currentTheme = ThemeHelper.StringToTheme(Parameters.Default.UI.Skin);
            if (ThemeHelper.Theme != currentTheme)
            {
                ThemeHelper.Load(currentTheme);
            }
        }

        /// <summary>
        /// Met à jour les valeurs du contexte Client.
        /// </summary>
        /// <param name="remotingContext">Les valeurs provenant du contexte d'appel distant.</param>
        protected override void SetRemotingContext(IRemotingContext remotingContext)
        {
            // Only a RemotingContext is copied; any other IRemotingContext leaves
            // ClientContext.Current as it was.
            if (remotingContext is RemotingContext remotingContextOrigin)
            {
                ClientContext.Current.ClientId = remotingContextOrigin.ClientId;
                ClientContext.Current.DataBaseName = remotingContextOrigin.DataBaseName;
                ClientContext.Current.DataSetLabel = remotingContextOrigin.DataSetLabel;
                ClientContext.Current.DomainId = remotingContextOrigin.DomainId;
                ClientContext.Current.UserId = remotingContextOrigin.UserId;
                // Password is read from the base class, so this copy depends on
                // RemotingContextBase carrying it along with UserId.
                ClientContext.Current.Password = remotingContextOrigin.Password;
                ClientContext.Current.RadicalApplication = remotingContextOrigin.RadicalApplication;
            }
        }

        /// <summary>
        /// Close the application.
        /// </summary>
        protected override void Close()
        {
            // This assumes Initialize has already set MainWindow; if it has not, MainWindow is
            // null here.
            Application.Current.MainWindow.Close();
        }
    }
}
