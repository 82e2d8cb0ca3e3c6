/*
 * Checks, activates and installs licences by calling the installed-licence service and the
 * purchased-licence provider. CheckLicence is the main path. It detects an employee machine and
 * loads the installed licence through InstalledLicenceProvider, with GetLicenceStream as its fetch
 * routine. It then gathers the validity inputs, runs activation when the licence asks for it,
 * enforces acceptance of the terms of use, and finally computes the validity and shows violations
 * through the input provider. Each of these stages reassigns the BusinessResult out parameter, so
 * callers mostly see the result of the last stage reached. MustConnectDirectly reads a setup flag
 * that chooses between direct and service-layer fetching of purchased licences, and Description
 * lets a context owner create instances.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.IO;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckValidity;
using Lanlavik.Progiciel.Licence.CheckValidity;
using Lanlavik.Progiciel.Licence.InternalProtection;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Security;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Licence
{
    public class LicenceProvider : ILicenceProvider
    {
        /// <summary>
        /// Returns the licence only when its final validity is ReadWrite or ReadOnly. It returns
        /// null when the user refuses the terms of use or the validity is anything else. It throws
        /// CriticalProtectionException when the licence cannot be loaded, when its validity inputs
        /// cannot be collected, or when the reload after activation fails. Only inputProvider is
        /// checked for null up front.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = @"La procédure existe depuis longtemps. On est dans l'un des cas d'exclusion répertorié dans CA1502.
            La procédure était déjà trop complexe mais l'avertissement avait été mis dans le GlobalSuppression
            (Méthode antérieure à la mise en place des CodeAnalysis")]
        public InstalledLicence CheckLicence(string clientId, int domainId, string applicationName, ILicenceInputProvider inputProvider, IApplicationInfoProvider applicationInfoProvider, User authenticatedUser, out BusinessResult br)
        {
            br = new BusinessResult();

            if (inputProvider == null)
            {
                throw new ArgumentNullException("inputProvider");
            }

            Guid employeeNumber;

            // The employee flag and number feed CollectValues below; the BusinessResult produced
            // here is overwritten by GetLicence, so its violations surface only through the debug
            // trace that follows.
            bool isEmployeeMachine = InternalLicenceProvider.IsEmployeeMachine(inputProvider.IsInteractiveSession(), out employeeNumber, out br);

            // When the DebugInternalProtection command-line flag is set, every violation message
            // from the employee-machine check goes to the trace as one block, one message per
            // line.
            if (CommandLineHelper.GetBooleanFlag("DebugInternalProtection", false))
            {
                if (br != null && br.HasViolations())
                {
                    StringBuilder sb = new StringBuilder();

                    if (br == null)
                    {
                        throw new ArgumentNullException("br");
                    }

                    foreach (BusinessViolation bv in br.AllViolations())
                    {
                        sb.AppendLine(bv.Message);
                    }

                    Lanlavik.Diagnostics.Trace.Write(sb.ToString());
                }
            }

            byte[] licenceFinalVolumes;

            // InstalledLicenceProvider receives the GetLicenceStream method to fetch the licence
            // from the service; the used-volume bytes come back separately and are attached to the
            // licence before any check.
            InstalledLicence licence = InstalledLicenceProvider.GetLicence(clientId, domainId, applicationName, GetLicenceStream, out licenceFinalVolumes, out br);

            // A missing licence or a failed result skips everything below and ends in the
            // exception at the end of the method.
            if (br != null && br.IsSuccess && licence != null)
            {
                licence.UsedVolumesData = licenceFinalVolumes;

                // One data object carries the collected inputs into CheckActivation and then into
                // CheckLicenceValidity.CheckValidity, so it is built once here.
                CheckLicenceValidityData checkLicenceValidityData = new CheckLicenceValidityData();

                checkLicenceValidityData.CollectValues(
                    employeeNumber,
                    licence,
                    InstalledLicenceProvider.SystemDate,
                    isEmployeeMachine,
                    inputProvider,
                    MustConnectDirectly(),
                    applicationInfoProvider, 
                    authenticatedUser,
                    out br);
                // A failure to collect inputs is fatal; the message joins a localized text with
                // the first violation's message, so a failed result is expected to carry at least
                // one violation.
                if (br != null && !br.IsSuccess)
                {
                    string violationText = string.Empty;

                    if (br == null)
                    {
                        throw new ArgumentNullException("br");
                    }

                    violationText = br.Violations[0].Message;
                    throw new CriticalProtectionException(string.Format(CultureInfo.InvariantCulture, "{0} ({1})", FrameworkResources.Instance.GetString("Licence.Licence.CollectValuesError"), violationText));
                }

                // After activation, the licence and its volume bytes are read again so the
                // remaining steps work on the stored state as it is after activation; a failed
                // reload is fatal.
                if (licence.ActivationRequired)
                {
                    CheckActivation(checkLicenceValidityData);

                    licence = InstalledLicenceProvider.GetLicence(
                        clientId,
                        domainId,
                        applicationName,
                        GetLicenceStream,
                        out licenceFinalVolumes,
                        out br);
                    if (br != null && !br.IsSuccess)
                    {
                        string violationText = string.Empty;
                        if (br != null)
                        {
                            violationText = br.Violations[0].Message;
                        }

                        throw new CriticalProtectionException(string.Format(CultureInfo.InvariantCulture, "{0} ({1})", FrameworkResources.Instance.GetString("Licence.Licence.GetLicenceError"), violationText));
                    }

                    licence.UsedVolumesData = licenceFinalVolumes;
                }

                // Affichage CGU
                if (!licence.AcceptedTermsOfUse)
                {
                    // The user is asked to accept with the licence id converted to an int under
                    // the invariant culture and then encoded by LicenceId.
                    licence.AcceptedTermsOfUse = inputProvider.AcceptTermsOfUse(LicenceId.Encode(Convert.ToInt32(licence.LicenceId, CultureInfo.InvariantCulture)));
                    if (licence.AcceptedTermsOfUse)
                    {
                        // Acceptance is persisted by sending the licence's current fields back
                        // through UpdateLicence, with the locking and activation-expiration dates
                        // encoded as Guids; a failed update is merged into br but does not stop
                        // the check.
                        UpdateLicenceParameters updateLicenceParameters = new UpdateLicenceParameters();
                        updateLicenceParameters.DomainId = licence.Domain.Id;
                        updateLicenceParameters.ClientId = licence.ClientId;
                        updateLicenceParameters.ApplicationName = licence.ApplicationName;
                        updateLicenceParameters.LastActivation = licence.LastActivation;
                        updateLicenceParameters.LockingDate = DateEncoding.EncodeDateToGuid(licence.LockingDate);
                        updateLicenceParameters.LockingReason = licence.LockingReason;
                        updateLicenceParameters.ActivationExpirationDate = DateEncoding.EncodeDateToGuid(licence.ActivationExpirationDate);
                        updateLicenceParameters.AcceptedTermsOfUse = licence.AcceptedTermsOfUse;
                        UpdateLicenceResponse updateLicenceResponse = ServiceProviderHelper<IInstalledLicenceService>.Instance.UpdateLicence(updateLicenceParameters);
                        if (!updateLicenceResponse.Br.IsSuccess)
                        {
                            if (br == null)
                            {
                                throw new ArgumentNullException("br");
                            }

                            br.Merge(updateLicenceResponse.Br);
                        }
                    }
                    else
                    {
                        // A refusal marks the licence as having no validity and returns null with
                        // a RefusedTermsOfUse error, before any validity check runs.
                        licence.Validity = LicenceValidity.None;
                        if (br == null)
                        {
                            throw new ArgumentNullException("br");
                        }

                        br.AddError(FrameworkBusinessErrorKinds.ProtectionRef.RefusedTermsOfUse, ResourceTypes.Generic, "Licence.Licence.RefusedTermsOfUse");
                        return null;
                    }
                }

                // The reload after activation may have replaced the licence instance, so the data
                // object is pointed at the current one before validity is computed; br is then
                // replaced by the validity result.
                checkLicenceValidityData.InstalledLicence = licence;
                licence.Validity = CheckLicenceValidity.CheckValidity(checkLicenceValidityData, out br);
                // Every violation is shown through inputProvider.Failure except volume warnings
                // the user is not allowed to handle, and all warnings are then dropped from br so
                // that only errors reach the caller. Example: a volume warning with
                // UserCanHandleLicenceWarnings false plus a plain error gives one Failure call for
                // the error, a locked-licence notice if the licence is secondary, and br left
                // holding just the error.
                if (br != null && br.Violations.Count > 0)
                {
                    BusinessViolationCollection ml_ruleViolationCollection = new BusinessViolationCollection();

                    if (br == null)
                    {
                        throw new ArgumentNullException("br");
                    }

                    foreach (BusinessViolation violation in br.Violations)
                    {
                        // Errors get the unauthorized-access title; warnings and any other level
                        // get the limited-access title.
                        string title = violation.Level == BusinessViolationLevel.Error
                                ? FrameworkResources.Instance.GetString("Licence.Licence.UnauthorizedAccess")
                                : FrameworkResources.Instance.GetString("Licence.Licence.LimitedAccess");

                        if (violation is CheckLicenceValidity.VolumeViolation)
                        {
                            CheckLicenceValidity.VolumeViolation volumeViolation = violation as CheckLicenceValidity.VolumeViolation;
                            // A volume warning is shown only when the collected data allows
                            // licence warnings to be handled, but it is queued for removal either
                            // way; volume errors are always shown, and both pass their exhausted
                            // volumes to Failure.
                            if (volumeViolation.Level == BusinessViolationLevel.Warning)
                            {
                                if (checkLicenceValidityData.UserCanHandleLicenceWarnings)
                                {
                                    inputProvider.Failure(volumeViolation.Message, title, volumeViolation.ExhaustedUsedVolumes);
                                }

                                ml_ruleViolationCollection.Add(volumeViolation);
                            }
                            else
                            {
                                inputProvider.Failure(volumeViolation.Message, title, volumeViolation.ExhaustedUsedVolumes);
                            }
                        }
                        else if (violation.Level == BusinessViolationLevel.Warning)
                        {
                            inputProvider.Failure(violation.Message, title);
                            ml_ruleViolationCollection.Add(violation);
                        }
                        else
                        {
                            // Non-volume errors are shown and, for a secondary licence, also
                            // reported as locked to the application info provider.
                            inputProvider.Failure(violation.Message, title);

                            NotifyLockedSecondaryLicence(applicationInfoProvider, licence);
                        }
                    }

                    // Warnings are collected during the loop above and removed only after it has
                    // finished enumerating br.Violations.
                    foreach (BusinessViolation vl_rule in ml_ruleViolationCollection)
                    {
                        if (br == null)
                        {
                            throw new ArgumentNullException("br");
                        }

                        br.Violations.Remove(vl_rule);
                    }
                }

                // Any other validity, such as None, gives null, and br then carries the errors
                // that were shown.
                if (licence.Validity == LicenceValidity.ReadWrite || licence.Validity == LicenceValidity.ReadOnly)
                {
                    return licence;
                }

                return null;
            }

            // Reached when loading failed or returned no licence; the first violation's message,
            // or an empty string when br is null, is appended to the localized error.
            string message = string.Empty;
            if (br != null)
            {
                message = br.Violations[0].Message;
            }

            throw new CriticalProtectionException(string.Format(CultureInfo.InvariantCulture, "{0} ({1})", FrameworkResources.Instance.GetString("Licence.Licence.GetLicenceError"), message));
        }

        /// <summary>
        /// Only secondary licences are reported to the application info provider; for other
        /// licences this does nothing.
        /// </summary>
        private static void NotifyLockedSecondaryLicence(IApplicationInfoProvider applicationInfoProvider, InstalledLicence licence)
        {
            if (licence.IsSecondaryLicence)
            {
                applicationInfoProvider.NotifyLockedSecondaryLicence(licence);
            }
        }

        /// <summary>
        /// Its signature is what InstalledLicenceProvider.GetLicence accepts as a fetch routine.
        /// Every out value except the stream is copied from the service response whether or not the
        /// call succeeded. It returns null when the response has violations or carries no stream,
        /// and br is always the response's own result.
        /// </summary>
        private static Stream GetLicenceStream(string clientId, int domainId, string applicationName, out string dateOfLastUse, out DateTime systemDate, out bool updated, out byte[] usedVolumes, out BusinessResult br)
        {
            dateOfLastUse = null;

            GetLicenceResponse getLicenceResponse;
            GetLicenceParameters getLicenceParameters = new GetLicenceParameters();
            getLicenceParameters.ClientId = clientId;
            getLicenceParameters.DomainId = domainId;
            getLicenceParameters.ApplicationName = applicationName;

            getLicenceResponse = ServiceProviderHelper<IInstalledLicenceService>.Instance.GetLicence(getLicenceParameters);
            dateOfLastUse = getLicenceResponse.DateOfLastUse;
            systemDate = getLicenceResponse.SystemDate;
            updated = getLicenceResponse.Updated;
            usedVolumes = getLicenceResponse.UsedVolumes;

            // si ya erreur ou acces vide, on renvoie null
            if (getLicenceResponse.Br.HasViolations() || getLicenceResponse.Stream == null)
            {
                br = getLicenceResponse.Br;

                return null;
            }

            br = getLicenceResponse.Br;
            return getLicenceResponse.Stream;
        }

        /// <summary>
        /// Asks CheckActivationRequired how much activation the data needs for its application
        /// version, stores the answer on the same data object, and runs
        /// ActivationProcessCore.ActivateLicence only for Mandatory or Optional; any other answer
        /// leaves the licence untouched.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private void CheckActivation(IActivationProcessCoreData checkLicenceAndActivationData)
        {
            //// verifier si une activation est necessaire
            CheckActivationRequired ml_checkActivationRequired = new CheckActivationRequired(checkLicenceAndActivationData, checkLicenceAndActivationData.ApplicationVersion);
            ActivationRequired ml_activationRequired = ml_checkActivationRequired.IsActivationRequired();

            checkLicenceAndActivationData.ActivationRequired = ml_activationRequired;

            //// licence sur le point d'expirer ou expirée : encore une chance pour se connecter au serveur
            if (ml_activationRequired == ActivationRequired.Mandatory
                        || ml_activationRequired == ActivationRequired.Optional)
            {
                ActivationProcessCore ml_activationProcessCore = new ActivationProcessCore(checkLicenceAndActivationData);
                ml_activationProcessCore.ActivateLicence();
            }
        }

        /// <summary>
        /// Reads a purchased licence from a file opened read-only, which the using block closes in
        /// every case. A LicenceFormatException is traced and becomes a LicenceReadError warning
        /// with a null result; other exceptions, such as from opening the file, propagate.
        /// </summary>
        public PurchasedLicence GetPurchasedLicenceFromFile(string licenceFilePath, out BusinessResult br)
        {
            br = new BusinessResult();

            using (Stream filStream = new FileStream(licenceFilePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    return LicenceDataContainer.GetPurchasedLicenceFromStream(filStream);
                }
                catch (LicenceFormatException lficEx)
                {
                    Lanlavik.Diagnostics.Trace.Write(lficEx);
                    br.AddWarning(FrameworkBusinessErrorKinds.ProtectionRef.LicenceReadError, ResourceTypes.Generic, "Licence.Licence.InvalidLicenceFormat");
                    return null;
                }
            }
        }

        /// <summary>
        /// Both the direct and the service-layer fetch routines are passed so
        /// PurchasedLicenceProvider can choose one from mustConnectDirectly. br is replaced by the
        /// provider's result, and a format error adds a warning to it and returns null.
        /// </summary>
        public PurchasedLicence GetPurchasedLicenceFromIsalicence(string licenceId, out BusinessResult br)
        {
            bool mustConnectDirectly = MustConnectDirectly();
            br = new BusinessResult();

            try
            {
                Stream result = PurchasedLicenceProvider.GetPurchasedLicence(licenceId, mustConnectDirectly, PurchasedLicenceServiceHelper.GetExternalPurchasedLicenceDirectly, PurchasedLicenceServiceHelper.GetExternalPurchasedLicenceThroughServiceLayer, out br);

                return LicenceDataContainer.GetPurchasedLicenceFromStream(result);
            }
            catch (LicenceFormatException lfEx)
            {
                Lanlavik.Diagnostics.Trace.Write(lfEx);
                br.AddWarning(FrameworkBusinessErrorKinds.ProtectionRef.LicenceReadError, ResourceTypes.Generic, "Licence.Licence.FormatLicenceException");
                return null;
            }
        }

        /// <summary>
        /// Reads the nullable client setup flag, counting an unset value as false.
        /// </summary>
        public static bool MustConnectDirectly()
        {
            return SetupParameters.Default.Client.UseBellatroLicenceDirectlyFromClient ?? false;
        }

        /// <summary>
        /// Copies the binary licence from its start into a fresh MemoryStream and rewinds the copy,
        /// so the service reads the whole licence from position 0; the source stream must support
        /// seeking. br is the service's result.
        /// </summary>
        public void InstallLicence(PurchasedLicence purchasedLicence, out BusinessResult br)
        {
            InstallLicenceParameters installLicenceParameters = new InstallLicenceParameters();
            installLicenceParameters.InStream = new MemoryStream();
            purchasedLicence.BinaryLicence.Seek(0, SeekOrigin.Begin);
            StreamHelper.CopyStream(purchasedLicence.BinaryLicence, installLicenceParameters.InStream);
            installLicenceParameters.InStream.Seek(0, SeekOrigin.Begin);

            InstallLicenceResponse vl_installLicenceResponse = ServiceProviderHelper<IInstalledLicenceService>.Instance.InstallLicence(installLicenceParameters);
            br = vl_installLicenceResponse.Br;
        }

        public void CloseSession(string clientId, int domainId, string applicationName, out BusinessResult br)
        {
            ServiceProviderHelper<IInstalledLicenceService>.Instance.CloseSession(clientId, domainId, applicationName, out br);
        }

        /// <summary>
        /// Context-scoped description that LicencesHelper passes to InstanceFor to obtain a
        /// LicenceProvider.
        /// </summary>
        public static ObjectDescription<LicenceProvider> Description = new ObjectDescription<LicenceProvider>(ObjectScope.Context);
    }
}
