namespace Lanlavik.Progiciel.Licence
{
    using System.IO;

    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.Data.Licence.SecondaryLicence;

    /// <summary>
    /// Helps to get secondary licences.
    /// </summary>
    public static class SecondaryLicencesHelper
    {
        /// <summary>
        /// Gets the secondary licence.
        /// </summary>
        /// <returns>The secondary licence stream</returns>
        public static Stream GetSecondaryLicence()
        {
            // Uses the default expiration delay of the builder data.
            ISecondaryLicenceBuilderData data = new SecondaryLicenceBuilderData();
            return GetSecondaryLicence(data);
        }

        /// <summary>
        /// Gets the secondary licence.
        /// </summary>
        /// <param name="secondaryLicenceExpirationDelay">The secondary licence expiration delay.</param>
        /// <returns>The secondary licence stream</returns>
        public static Stream GetSecondaryLicence(int secondaryLicenceExpirationDelay)
        {
            // A delay above 460 is ignored by the setter, so the default delay is used instead
            // without any error.
            ISecondaryLicenceBuilderData data = new SecondaryLicenceBuilderData
                {
                    SecondaryLicenceExpirationDelay = secondaryLicenceExpirationDelay
                };
            return GetSecondaryLicence(data);
        }

        internal static Stream GetSecondaryLicence(ISecondaryLicenceBuilderData data)
        {
            var result = SecondaryLicenceBuilder.GetSecondaryLicence(data);
            return result;
        }

        /// <summary>
        /// Sends a secondary licence to server to install. Check secondary licence requires to be activated with server first.
        /// </summary>
        /// <param name="secondaryLicenceStream">The stream to install</param>
        /// <returns>The result of the check</returns>
        public static BusinessResult InstallSecondaryLicence(Stream secondaryLicenceStream)
        {
            var br = new BusinessResult();
            // The stream is read here to inspect the licence, so it must be rewound before being
            // installed.
            InstalledLicence licence = LicenceDataContainer.GetInstalledLicenceFromStream(secondaryLicenceStream);
            // Only a readable secondary licence is installed; anything else returns an empty
            // successful result without installing.
            if (licence != null && licence.IsSecondaryLicence)
            {
                // Rewind after the read above, otherwise the install service would read from the
                // end of the stream.
                secondaryLicenceStream.Seek(0, SeekOrigin.Begin);
                InstalledLicenceService service = new InstalledLicenceService();
                InstallLicenceParameters param = new InstallLicenceParameters();
                param.InStream = secondaryLicenceStream;
                InstallLicenceResponse response = service.InstallLicence(param);
                br.Merge(response.Br);
            }

            return br;
        }
    }
}
