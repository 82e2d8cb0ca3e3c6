using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.Net;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup
{
    /// <summary>
    /// Information on the running IP application for the start sequence (<see cref="StartupManager"/>): its description,
    /// radical and versions, read from <see cref="Application.Current"/>, and the session context (domain, user,
    /// licence) kept in the services' client context (<see cref="ClientContext"/>).
    /// </summary>
    public class ApplicationInfoProvider : IApplicationInfoProvider
    {
        /// <summary>
        /// Description of the provider, as the start sequence and the login form's domain lookup take it.
        /// </summary>
        public static readonly ObjectDescription<ApplicationInfoProvider> Description = new ObjectDescription<ApplicationInfoProvider>(ObjectScope.Container);

        public ApplicationDescription ApplicationInfo
        {
            get { return Application.Current.ApplicationInfo; }
        }

        public RadicalApplication GetRadicalApplication()
        {
            return Application.Current.RadicalApplication;
        }

        public Version GetActivationMinVersion()
        {
            return Application.Current.ActivationMinVersion;
        }

        public DateTime GetExpiryDate()
        {
            return ApplicationInfo.ExpiryDate;
        }

        public Version GetApplicationVersion()
        {
            return Application.Current.ApplicationVersion;
        }

        public void SetCurrentInfoInContext(User authenticatedUser, InstalledLicence currentLicence)
        {
            ClientContext context = ClientContext.Current;
            context.AuthenticatedUser = authenticatedUser;
            context.InstalledLicence = currentLicence;
            context.UserId = authenticatedUser == null ? null : authenticatedUser.Id.ToString();
            context.ClientId = currentLicence == null ? null : currentLicence.ClientId;
        }

        public void SetCurrentDomainInContext(int domainId, string dataSetLabel)
        {
            ClientContext context = ClientContext.Current;
            context.DomainId = domainId;
            context.DataSetLabel = dataSetLabel;
            context.RadicalApplication = ApplicationInfo.ApplicationRadical;
        }

        public User GetCurrentUserFromContext()
        {
            return ClientContext.Current.AuthenticatedUser;
        }

        public bool CheckInternetConnection()
        {
            return InternetConnection.CheckInternetConnection();
        }

        /// <summary>
        /// The licence is chosen as the domain initialisation sets out by default.
        /// </summary>
        public virtual LicenceSelectionMode LicenceSelectionMode
        {
            get { return LicenceSelectionMode.Default; }
        }

        public IdentificationKind IdentificationKind
        {
            get { return ApplicationBase.IdentificationKind; }
            set { ApplicationBase.IdentificationKind = value; }
        }

        /// <summary>
        /// Sends the domain, the remoting mode and the identification kind to the native application, when the
        /// application runs one.
        /// </summary>
        public void SendParametersToNative()
        {
            NativeApplication nativeApplication = NativeApplication._instance;
            if (nativeApplication != null)
            {
                nativeApplication.IdDomainChanged(ClientContext.Current.DomainId);
                nativeApplication.SetIsRemoting(ApplicationBase.IsRemoting);
                nativeApplication.SetIdentificationKind(IdentificationKind);
            }
        }

        public void NotifyLockedSecondaryLicence(InstalledLicence lockedLicence)
        {
            Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Locked secondary licence selected: {0}", lockedLicence == null ? null : lockedLicence.LicenceId), TraceLevel.Warning);
        }

        public void NotifyInvalidLicence()
        {
            Trace.WriteLine("No valid licence: the session is not opened.", TraceLevel.Warning);
        }

        /// <summary>
        /// Migration steps of the application before its domains are built on a new SQL Server instance: none here.
        /// </summary>
        public virtual BusinessResult BeforeDomainInitialization(ApplicationDescription applicationInfo, string[] oldInstances, string newInstance)
        {
            return new BusinessResult();
        }
    }
}
