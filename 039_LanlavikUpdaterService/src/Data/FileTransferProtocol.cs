namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// This enum indicates the protocol to use when transfering a package information from
    /// provider service to client itself.
    /// </summary>
    public enum FileTransferProtocol
    {
        /// <summary>
        ///  Indicates a file path on same hosted machine containing the package. The Protocol is only applicable from client side to provider.
        /// </summary>
        File, 
        /// <summary>
        /// Indicates a URL to redirect
        /// </summary>
        Redirect,
        /// <summary>
        /// Indicates a transfer base on sockets.
        /// </summary>
        Stream
    }
}
