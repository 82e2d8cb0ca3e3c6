/*
 * Gathers, once per validity check, what the licence checking and activation logic needs: the
 * installed licence, the database server date, the employee and hosting flags, the client's
 * payment status, the machine identifier and the application and minimum versions. CollectValues
 * must run before anything else is read. It fills every field except the current step, the
 * activation indicator and the connection state, which is probed lazily. Remote operations (saving
 * or installing a licence, computing an activation key, counting activable machines) go through
 * the installed-licence service or the purchased-licence provider, with _connectDirectly passed
 * along. Failures come back as BusinessResult violations; only missing arguments throw.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

using Microsoft.Win32;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Security;
using Lanlavik.Net;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Description;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckValidity;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Licence.CheckValidity
{
    /// <summary>
    /// Données mutables du cœur de traitement du contrôle de validité de la licence.
    /// </summary>
    /// <remarks>
    /// Cette classe ne peut pas être rendue interne,
    /// car elle est utilisée en externe par l'utilitaire ControleValiditeUtility.
    /// </remarks>
    public class CheckLicenceValidityData : ICheckLicenceValidityData, IActivationProcessCoreData, ICheckLicenceData
    {
        /// <summary>
        /// Set from outside through CurrentStep. SaveLicence reads it to decide which terms-of-use
        /// flag to send.
        /// </summary>
        private ProtectionStep _currentStep;
        private bool _isEmploye;
        private DateTime _systemDate;
        private InstalledLicence _installedLicence;
        private DateTime? _lastUseDate;
        private bool _isFah;
        private DateTime _applicationExpirationDate;
        private Version _minAuthorizedVersion;
        /// <summary>
        /// Starts as true, so ClientHasPaid returns false whenever the status is never queried,
        /// that is, outside FAH hosting or for an internal licence.
        /// </summary>
        private bool _isClientInRedZone = true; // Valeur par défaut
        private bool _connectDirectly;
        private Version _applicationVersion;
        /// <summary>
        /// Null until IsConnected is first read. The probe then runs once, and its answer is reused
        /// for the life of this instance.
        /// </summary>
        private bool? _isConnected;
        /// <summary>
        /// Stays Guid.Empty until CollectValues stores either the caller's identifier or the one
        /// returned by the service.
        /// </summary>
        private Guid _idMachine = Guid.Empty;
        private ActivationRequired _activationRequired;
        private ILicenceInputProvider _licenceInputProvider;
        private bool _userCanHandleLicenceWarnings;

        #region ICheckLicenceValidityData Members

        /// <summary>
        /// Retrieve the data needed to check licence validity.
        /// </summary>
        public void CollectValues(Guid machineId, InstalledLicence licence, DateTime systemDate, bool isEmploye,
            ILicenceInputProvider licenceInputProvider, bool connectDirectly, IApplicationInfoProvider applicationInfoProvider,
            User authenticatedUser, out BusinessResult br)
        {
            // Starts empty and collects only violations from the red-zone and machine-identifier
            // lookups. Missing arguments throw instead of being reported here.
            br = new BusinessResult();

            if (applicationInfoProvider == null)
            {
                throw new ArgumentNullException("applicationInfoProvider");
            }

            if (licence == null)
            {
                throw new ArgumentNullException("licence");
            }

            if (licenceInputProvider == null)
            {
                throw new ArgumentNullException("licenceInputProvider");
            }

            _connectDirectly = connectDirectly;
            _isEmploye = isEmploye;
            _installedLicence = licence; // mutable
            _systemDate = systemDate;
            _lastUseDate = licence.DateOfLastUse;
            // Both the Fah and FahFree hosting types count as FAH.
            _isFah = ServiceApplicationConfigurationHelper.HostingType == HostingType.Fah || ServiceApplicationConfigurationHelper.HostingType == HostingType.FahFree;

            // The payment status is queried only for hosted deployments running a non-internal
            // licence. Otherwise _isClientInRedZone keeps its initial true.
            if (_isFah && !licence.IsInternalLicence)
            {
                BusinessResult localBr = new BusinessResult();
                // Both the direct lookup and the service-layer lookup are handed to the provider
                // together with _connectDirectly. Whatever the provider returns becomes the
                // red-zone flag, even when the lookup reports a failure.
                _isClientInRedZone = PurchasedLicenceProvider.IsClientInRedZone(licence.ClientId, _connectDirectly,
                    PurchasedLicenceServiceHelper.IsClientInRedZoneDirectly, PurchasedLicenceServiceHelper.IsClientInRedZoneThroughServiceLayer, out localBr);

                // A lookup failure is merged into br but does not stop collection, so all
                // remaining fields are still filled.
                if (localBr != null && !localBr.IsSuccess && br != null)
                {
                    br.Merge(localBr);
                }
            }

            _applicationExpirationDate = applicationInfoProvider.ApplicationInfo.ExpiryDate;

            // A non-empty identifier from the caller is used as is. Guid.Empty means the
            // identifier is fetched from the installed-licence service: a failure there is merged
            // into br, and _idMachine still takes whatever the service returned.
            if (!GuidHelper.IsEqual(machineId, Guid.Empty))
            {
                _idMachine = machineId;
            }
            else
            {
                BusinessResult innerBr = new BusinessResult();
                _idMachine = ServiceProviderHelper<IInstalledLicenceService>.Instance.GetMachineId(out innerBr);
                if (innerBr != null && !innerBr.IsSuccess && br != null)
                {
                    br.Merge(innerBr);
                }
            }

            // Both versions pass through VersionUtils.GetCompleteVersion, so the application
            // version and the minimum authorized version are normalised the same way.
            _applicationVersion = VersionUtils.GetCompleteVersion(applicationInfoProvider.GetApplicationVersion());
            _minAuthorizedVersion = VersionUtils.GetCompleteVersion(applicationInfoProvider.ApplicationInfo.ActivationMinVersion);

            // Computed once for the authenticated user and licence given here. Later reads of
            // UserCanHandleLicenceWarnings return this stored answer without asking the provider
            // again.
            _userCanHandleLicenceWarnings = licenceInputProvider.UserCanHandleLicenceWarningsInternal(authenticatedUser, licence);
            _licenceInputProvider = licenceInputProvider;
        }

        /// <summary>
        /// Indicate whether or not the current user is an employee.
        /// </summary>
        public bool IsEmployee
        {
            get { return _isEmploye; }
        }

        /// <summary>
        /// Indicate whether or not the current application
        /// is deployed at a free application hosting (FAH) center.
        /// </summary>
        public bool IsFah
        {
            get { return _isFah; }
        }

        /// <summary>
        /// Installed licence being checked for validity.
        /// NOTE: this is a mutable property
        /// </summary>
        public InstalledLicence InstalledLicence
        {
            get { return _installedLicence; }
            // Writable so the checking logic can replace the licence after collection. SaveLicence
            // does not read this property; it saves the licence passed to it.
            set { _installedLicence = value; }
        }

        /// <summary>
        /// The current date retrieved from the database server.
        /// </summary>
        public DateTime SystemDate
        {
            get { return _systemDate; }
        }

        /// <summary>
        /// The licence last use date.
        /// </summary>
        public DateTime? LastUseDate
        {
            get { return _lastUseDate; }
        }

        /// <summary>
        /// Indicate whether or not the user can handle the licence expiration message.
        /// </summary>
        public bool UserCanHandleLicenceWarnings
        {
            get { return _userCanHandleLicenceWarnings; }
        }

        /// <summary>
        /// Vérifie si le client associé à la licence courante a payé toutes ses factures
        /// (c'est-à-dire s'il n'est pas en zone rouge).
        /// </summary>
        /// <returns>
        /// <c>true</c> si le client a payé ; <c>false</c> sinon.
        /// </returns>
        public bool ClientHasPaid()
        {
            // Si _isClientInRedZone est positionné :
            // * à true  : le client est en zone rouge, donc il n'a pas payé
            // * à false : le client est en zone verte, donc il a payé
            return !_isClientInRedZone;
        }

        /// <summary>
        /// Save the given licence on the application server.
        /// </summary>
        public void SaveLicence(InstalledLicence installedLicence)
        {
            // Builds the update request from the licence. The locking date and the activation
            // expiration date are encoded as GUIDs by DateEncoding before being sent.
            UpdateLicenceParameters uplp = new UpdateLicenceParameters();
            uplp.DomainId = installedLicence.Domain.Id;
            uplp.ClientId = installedLicence.ClientId;
            uplp.ApplicationName = installedLicence.ApplicationName;
            uplp.LastActivation = installedLicence.LastActivation;
            uplp.LockingDate = DateEncoding.EncodeDateToGuid(installedLicence.LockingDate);
            uplp.LockingReason = installedLicence.LockingReason;
            uplp.ActivationExpirationDate = DateEncoding.EncodeDateToGuid(installedLicence.ActivationExpirationDate);

            // Ensure that a demo license will be usable.
            if (_currentStep == ProtectionStep.Deactivation)
            {
                // During the deactivation step, terms-of-use acceptance is always sent as false
                // whatever the licence holds. In every other step, the licence's own value is
                // sent.
                uplp.AcceptedTermsOfUse = false;
            }
            else
            {
                uplp.AcceptedTermsOfUse = installedLicence.AcceptedTermsOfUse;
            }

            // A failed update is only written to the trace. Nothing is returned or thrown to the
            // caller.
            UpdateLicenceResponse response = ServiceProviderHelper<IInstalledLicenceService>.Instance.UpdateLicence(uplp);
            if (response.Br.IsSuccess == false)
            {
                Trace.WriteLine(response.Br.GetAllViolationMessages());
            }
        }

        /// <summary>
        /// Installe la licence sur le poste local.
        /// </summary>
        /// <param name="licenceStream">Flux contenant la licence à installer.</param>
        /// <returns>
        /// Résultat de l'opération d'installation.
        /// </returns>
        public BusinessResult InstallLicence(Stream licenceStream)
        {
            // Returns an empty, successful result unless the service reports a failure; the
            // service's violations are then merged in.
            BusinessResult br = new BusinessResult();
            InstallLicenceParameters param = new InstallLicenceParameters();
            param.InStream = licenceStream;

            InstallLicenceResponse response = ServiceProviderHelper<IInstalledLicenceService>.Instance.InstallLicence(param);
            if (response.Br.IsSuccess == false)
            {
                br.Merge(response.Br);
            }
            return br;
        }

        /// <summary>
        /// The application expiration date.
        /// </summary>
        public DateTime ApplicationExpirationDate
        {
            get { return _applicationExpirationDate; }
        }

        /// <summary>
        /// The number of days used to warn user
        /// before the regular licence expires.
        /// </summary>
        public int WarningDelayBeforeLicenceExpiration
        {
            // Warning thresholds are fixed numbers of days: 60 for regular licence expiration and
            // volume exhaustion, 30 for secondary and demo licences, and 14 before activation.
            get { return 60; }
        }

        /// <summary>
        /// Seuil du nombre de jours utilisé pour avertir l'utilisateur
        /// avant que la licence annexe n'expire.
        /// </summary>
        public int WarningDelayBeforeSecondaryLicenceExpiration
        {
            get { return 30; }
        }

        /// <summary>
        /// Seuil du nombre de jours utilisé pour avertir l'utilisateur
        /// avant que la licence de démo n'expire.
        /// </summary>
        public int WarningDelayBeforeDemoExpiration
        {
            get { return 30; }
        }

        /// <summary>
        /// The number of days used to warn user
        /// before the activation has to be done.
        /// </summary>
        public int WarningDelayBeforeActivation
        {
            get { return 14; }
        }

        /// <summary>
        /// The number of days used to warn user
        /// before the licence volumes are exhausted.
        /// </summary>
        public int WarningDelayBeforeVolumesExhausted
        {
            get { return 60; }
        }

        /// <summary>
        /// Gets current machine identifier.
        /// </summary>
        public Guid MachineId
        {
            get { return _idMachine; }
        }

        /// <summary>
        /// Gets last authorized version for current assembly.
        /// </summary>
        public Version MinAuthorizedVersion
        {
            get { return _minAuthorizedVersion; }
        }

        /// <summary>
        /// Indicate whether or not Internet connection is available.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (!_isConnected.HasValue)
                {
                    // The Internet check runs at most once per instance. Later reads return the
                    // first answer even if connectivity changes afterwards.
                    _isConnected = InternetConnection.CheckInternetConnection();
                }

                return _isConnected.Value;
            }
        }

        /// <summary>
        /// Gets current application version.
        /// </summary>
        public Version ApplicationVersion
        {
            get { return _applicationVersion; }
        }

        /// <summary>
        /// Compute the activation key given activation key extracted from install key given as parameter.
        /// </summary>
        /// <param name="installKey">Installation key to extract the needed information to compute activation key.</param>
        /// <param name="licenceStream">Licence stream.</param>
        /// <param name="br">Business result.</param>
        /// <returns>Computed activation key.</returns>
        public byte[] GetActivationKey(byte[] installKey, out Stream licenceStream, out BusinessResult br)
        {
            br = new BusinessResult();

            BusinessResult localBr;
            // The provider assigns licenceStream even when it fails. On failure the key is
            // dropped, null is returned, and the provider's violations are merged into br;
            // licenceStream keeps whatever the provider set.
            byte[] activationKey = PurchasedLicenceProvider.GetActivationKey(installKey, _connectDirectly,
                PurchasedLicenceServiceHelper.GetExternalActivationKeyDirectly,
                PurchasedLicenceServiceHelper.GetExternalActivationKeyThroughServiceLayer,
                out licenceStream, out localBr);

            if (!localBr.IsSuccess)
            {
                br.Merge(localBr);
                return null;
            }

            return activationKey;
        }

        /// <summary>
        /// Form to use to have the license activation key.
        /// </summary>
        public bool GetVisualActivationKey(byte[] installKey, out byte[] activationKey)
        {
            // Delegates to the input provider stored by CollectValues. Calling it before
            // CollectValues throws NullReferenceException, because _licenceInputProvider is still
            // null.
            return _licenceInputProvider.Activation(installKey, out activationKey);
        }

        /// <summary>
        /// Check that there is at least one machine available for an activation.
        /// </summary>
        /// <param name="idLicence">Licence identifier.</param>
        /// <param name="machineHash">Hash of the computer identifier to check currently installed software.</param>
        /// <param name="activationOnNewMachine">Indicates if the check returned an indication that the
        /// activation is done on a new machine (not on the first one, but on a further one).</param>
        /// <param name="willUseTolerance">Indicates if the tolerance will be used by this activation.</param>
        /// <param name="numberOfPreviousActivations">The number of already activated machines,
        /// in case of an activation on a new machine, or 0 in the other cases.</param>
        /// <param name="br">Business result.</param>
        /// <returns><c>true</c> if a renewal seam to be required ; otherwise <c>false</c>.</returns>
        public bool CheckRemainingActivableMachine(string idLicence, byte[] machineHash, out bool activationOnNewMachine,
            out bool willUseTolerance, out int numberOfPreviousActivations, out BusinessResult br)
        {
            br = new BusinessResult();

            BusinessResult localBr;
            // On a provider failure the method returns false whatever res was, and merges the
            // violations into br. The out values still hold whatever the provider set.
            bool res = PurchasedLicenceProvider.CheckExternalRemainingActivableMachine(idLicence, machineHash,
                _connectDirectly,
                PurchasedLicenceServiceHelper.CheckExternalRemainingActivableMachineDirectly,
                PurchasedLicenceServiceHelper.CheckExternalRemainingActivableMachineThroughServiceLayer,
                out activationOnNewMachine, out willUseTolerance, out numberOfPreviousActivations, out localBr);

            if (!localBr.IsSuccess)
            {
                br.Merge(localBr);
                return false;
            }

            return res;
        }

        /// <summary>
        /// Gets or sets the activation required indicator.
        /// </summary>
        public ActivationRequired ActivationRequired
        {
            get { return _activationRequired; }
            // Set from outside; this class never reads or derives it.
            set { _activationRequired = value; }
        }

        /// <summary>
        /// Gets licence input provider.
        /// </summary>
        /// <value>Licence input provider.</value>
        public ILicenceInputProvider LicenceInputProvider
        {
            get { return _licenceInputProvider; }
        }

        /// <summary>
        /// Current protection step.
        /// </summary>
        public ProtectionStep CurrentStep
        {
            get { return _currentStep; }
            // Set by the caller as it moves between protection steps. Only SaveLicence reads it
            // here, to decide the terms-of-use flag.
            set { _currentStep = value; }
        }

        #endregion
    }
}
