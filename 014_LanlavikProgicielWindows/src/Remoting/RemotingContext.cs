namespace Lanlavik.Progiciel.Windows.Remoting
{
    using System;
    using Lanlavik.Runtime.Remoting;

    /// <summary>
    /// Contexte transmis lors d'un appel distant.
    /// </summary>
    [Serializable]
    public class RemotingContext : RemotingContextBase, IRemotingContext
    {
        /// <summary>
        /// The class is [Serializable], so these fields travel with the remote call and each field
        /// type must stay serializable.
        /// </summary>
        private string _clientId;
        /// <summary>
        /// DomainId is an int, so an unset value arrives as 0 rather than null.
        /// </summary>
        private int _domainId;
        private string _dataSetLabel;
        private string _dataBaseName;
        private string _radicalApplication;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotingContext"/> class.
        /// </summary>
        public RemotingContext()
        {
        }

        /// <summary>
        /// Identifiant du client.
        /// </summary>
        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        public int DomainId
        {
            get { return _domainId; }
            set { _domainId = value; }
        }

        /// <summary>
        /// Libellé du jeu de données.
        /// </summary>
        public string DataSetLabel
        {
            get { return _dataSetLabel; }
            set { _dataSetLabel = value; }
        }

        /// <summary>
        /// Nom de la base de données.
        /// </summary>
        public string DataBaseName
        {
            get { return _dataBaseName; }
            set { _dataBaseName = value; }
        }

        /// <summary>
        /// Radical de l'application.
        /// </summary>
        public string RadicalApplication
        {
            get { return _radicalApplication; }
            set { _radicalApplication = value; }
        }
    }
}
