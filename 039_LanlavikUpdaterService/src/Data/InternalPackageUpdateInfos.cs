namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// The path to the file that must be used to perform the setup installation
    /// </summary>
    public class UpdateFileLocation
    {
        /// <summary>
        /// the file path or the URL to redirect or the address to a file stream request
        /// </summary>
        public string Address
        {
            get;
            set;
        }

        /// <summary>
        /// The way by which the pakage file can be transfered
        /// </summary>
        public FileTransferProtocol Protocol
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The all informations describing needed package and the way to transfer it to the client
    /// </summary>
    public class InternalPackageUpdateInfos
    {
        /// <summary>
        /// The informations of the package to use to perform the client update.
        /// </summary>
        public Lanlavik.Data.Deployment.PackageUpdate PackageUpdateInformations
        {
            get;
            set;
        }
        /// <summary>
        /// The file path or URL or filestream request depending on the <see cref="UpdateFileLocation.Protocol"/> value.
        /// </summary>
        public UpdateFileLocation FileLocation
        {
            get;
            set;
        }
        /// <summary>
        /// Transaction Reference
        /// </summary>
        public string TransactionId
        {
            get;
            set;
        }
    }
}
