namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// InProcess Authentication Context.
    /// </summary>
    public class InProcessAuthenticationContextInfo
    {
        /// <summary>
        /// Gets or sets the domain id.
        /// </summary>
        /// <value>The domain id.</value>
        public int DomainId { get; set; }

        /// <summary>
        /// Gets or sets the datasetlabel.
        /// </summary>
        /// <value>The dataset label.</value>
        public string DatasetLabel { get; set; }

        /// <summary>
        /// Gets or sets the client id.
        /// </summary>
        /// <value>The client id.</value>
        public string ClientId { get; set; }
    }
}
