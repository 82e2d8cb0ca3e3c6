/*
 * Decides how strongly the installed licence needs activation for this application version. The
 * constructor records the checking step, and IsActivationRequired then applies ordered rules to
 * the licence, the user and the machine. It returns None, Mandatory or Optional, where Optional
 * depends on a newer application version or an old activation, and on a server connection.
 */
using System;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
    /// <summary>
    /// Indicates the licence activation level by analysing if current version is last version
    /// </summary>
    internal class CheckActivationRequired
    {
        #region Private Fields

        /// <summary>
        /// Number of days after the last activation before a new optional activation is proposed.
        /// </summary>
        const int DelayBeforeOptionalActivation = 30;

        #endregion //Private Fields

        #region Private Properties

        ICheckLicenceData Data { get; set; }
        Version ApplicationVersion { get; set; }

        #endregion // Private Properties

        #region Constructeur

        /// <summary>
        /// Initializes a new instance of the CheckActivationRequired class.
        /// </summary>
        /// <param name="data">Object containing applicative informations.</param>
        /// <param name="applicationVersion">Applicative version.</param>
        public CheckActivationRequired(ICheckLicenceData data, Version applicationVersion)
        {
            // Any of the three missing arguments is reported as a null data argument.
            if (data == null || data.InstalledLicence == null || applicationVersion == null)
                throw new ArgumentNullException("data");

            Data = data;
            // The version is completed before comparison, so the comparisons with the last
            // activated version below use the completed form.
            ApplicationVersion = VersionUtils.GetCompleteVersion(applicationVersion);

            //Notice the start of licence proctetion processus
            Data.CurrentStep = ProtectionStep.CheckingActivationRequired;
        }
        #endregion //Constructeur

        #region Public Methods

        /// <summary>
        /// Determines if the application need to be activated.
        /// </summary>
        public ActivationRequired IsActivationRequired()
        {
            var licence = Data.InstalledLicence;

            // The order matters: these exemptions win over every later rule, including a missing
            // activation.
            if (licence.ClientKind == ClientKind.School
                || !licence.ActivationRequired
                || (Data.IsEmployee && !licence.IsInternalLicence))
                return ActivationRequired.None;

            // Only non-employees are tied to a machine. A missing activation or a different
            // machine id forces activation.
            if (!Data.IsEmployee && (licence.LastActivation == null || !Lanlavik.GuidHelper.IsEqual(Data.MachineId, licence.LastActivation.MachineId)))
                return ActivationRequired.Mandatory;

            // This also covers employees on internal licences, who skip the machine rule above. It
            // ensures LastActivation is not null for the helpers called after it.
            if (licence.LastActivation == null || licence.LastActivation.Version < Data.MinAuthorizedVersion)
                return ActivationRequired.Mandatory;

            // Without a server connection these reasons are ignored and None is returned.
            if (NewApplicationVersionInstalledSinceLastActivation(licence) || LastActivationTooOld(licence))
                if (Data.IsConnected)
                    return ActivationRequired.Optional;

            return ActivationRequired.None;
        }
        #endregion // Public Methods

        #region Private Methods

        bool NewApplicationVersionInstalledSinceLastActivation(InstalledLicence licence)
        {
            return ApplicationVersion > licence.LastActivation.Version;
        }

        bool LastActivationTooOld(InstalledLicence licence)
        {
            // Dates are compared without time of day. With a last activation on day D, day D+31
            // counts as too old but day D+30 does not.
            return Lanlavik.DateHelper.IsLessThan(licence.LastActivation.Date.AddDays(DelayBeforeOptionalActivation),
                                                Data.SystemDate, Lanlavik.DateComparisonType.DateOnly);
        }

        #endregion // Private Methods
    }
}
