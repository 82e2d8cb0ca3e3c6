using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.Startup.UI;
using Lanlavik.Progiciel.Windows.Startup.UI.Initialization;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup
{
    /// <summary>
    /// Domain initialisation of the start sequence (<see cref="StartupManager"/>) through the startup forms: the
    /// question whether to create or restore a domain, the domain initialisation wizard (licence, administrator) and
    /// the choice of the SQL Server instance. Closing a form cancels the start.
    /// </summary>
    public class UIInitializationInputProvider : IInitializationInputProvider
    {
        /// <summary>
        /// Description of the provider, as the start sequence takes it.
        /// </summary>
        public static readonly ObjectDescription<UIInitializationInputProvider> Description = new ObjectDescription<UIInitializationInputProvider>(ObjectScope.Container);

        public DomainCreationResponse GetDomainCreationMode(out BusinessResult br)
        {
            br = new BusinessResult();
            var form = new AskForDomainCreation();
            return form.ShowDialog() == DialogResult.OK ? form.Response : DomainCreationResponse.Cancel;
        }

        public DomainInitializationInfo GetDomainInitializationInfo(UsersManagementMode usersManagementMode, out BusinessResult br)
        {
            br = new BusinessResult();
            var form = new DomainInitializationForm(usersManagementMode != UsersManagementMode.None);
            if (form.ShowDialog() != DialogResult.OK)
            {
                br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.StartupCanceled, BusinessViolationLevel.Warning);
                return null;
            }
            return form.DomainInitialization;
        }

        public string GetCurrentSqlServerInstance(IEnumerable<SqlServerInstance> sqlServerInstanceList, out BusinessResult br)
        {
            br = new BusinessResult();
            var form = new GetCurrentSqlServerInstanceForm(new ObservableCollection<SqlServerInstance>(sqlServerInstanceList));
            if (form.ShowDialog() != DialogResult.OK || form.SelectedInstance == null)
            {
                br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.StartupCanceled, BusinessViolationLevel.Warning);
                return null;
            }
            return form.SelectedInstance.Name;
        }

        /// <summary>
        /// No part holds a wizard of functions to choose: the functions stay as the user directory gives them.
        /// </summary>
        public void ActivateFunctions(UserDirectoryInfo userDirectoryInfo)
        {
        }
    }
}
