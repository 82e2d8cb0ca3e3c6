/*
 * Provides secondary-licence building with its inputs: the installed licence taken from the
 * current service context, the system date from InstalledLicenceProvider, and an expiration delay.
 */
namespace Lanlavik.Progiciel.Licence
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.Data.Licence.SecondaryLicence;
    using Lanlavik.Progiciel.ServiceModel;

    public class SecondaryLicenceBuilderData : ISecondaryLicenceBuilderData
    {
        /// <summary>
        /// The default delay is 90; only code in this assembly can change it.
        /// </summary>
        private int _secondaryLicenceExpirationDelay = 90;

        public InstalledLicence GetSourceLicence()
        {
            return ServiceContext.Current.InstalledLicence;
        }

        public int SecondaryLicenceExpirationDelay
        {
            get
            {
                return _secondaryLicenceExpirationDelay;
            }

            internal set
            {
                // Values above 460 are ignored and the earlier delay is kept. For example, setting
                // 500 leaves 90, while setting 460 stores 460.
                if (value <= 460)
                {
                    _secondaryLicenceExpirationDelay = value;
                }
            }
        }

        public DateTime SystemDate
        {
            get { return InstalledLicenceProvider.SystemDate; }
        }
    }
}
