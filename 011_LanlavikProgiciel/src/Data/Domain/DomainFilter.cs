using System;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.Data.Backup;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Filtre pour les domaines.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Version))]
    public class DomainFilter
    {
        #region Champs
        /// <summary>
        /// Radical de l'application.
        /// </summary>
        [DataMember(Name = "RadAppli")]
        private readonly RadicalApplication _radicalApplication;

        /// <summary>
        /// Version de l'application.
        /// </summary>
        [DataMember(Name = "VersionAppli")]
        private readonly Version _versionApplication;

        /// <summary>
        /// Identité du client.
        /// </summary>
        [DataMember(Name = "ClientIdentity")] 
        private readonly string _clientIdentity;

        /// <summary>
        /// Identifiant du domaine que l'on souhaite sauvegarder.
        /// </summary>
        [DataMember(Name = "IdDomain")] 
        internal int _idDomain = int.MinValue;

        /// <summary>
        /// Label du jeu de données que l'on souhaite sauvegarder.
        /// </summary>
        [DataMember(Name = "DatasetLabel")]
        internal string _datasetLabel;

        /// <summary>
        /// Version maximale de SQL server
        /// </summary>
        [DataMember(Name = "MaxVersionSqlServer")]
        internal Version _maxVersionSqlServer;
        #endregion

        #region Propriétés

        /// <summary>
        /// Radical de l'application.
        /// </summary>
        public RadicalApplication RadicalApplication
        {
            get { return _radicalApplication; }
        }

        /// <summary>
        /// Version de l'application.
        /// </summary>
        public Version VersionApplication
        {
            get { return _versionApplication; }
        }

        /// <summary>
        /// Identité du client.
        /// </summary>
        public string ClientIdentity
        {
            get { return _clientIdentity; }
        }

        /// <summary>
        /// Identifiant du domaine que l'on souhaite sauvegarder.
        /// </summary>
        public int IdDomain
        {
            get { return _idDomain; }
        }

        /// <summary>
        /// Label du jeu de données que l'on souhaite sauvegarder.
        /// </summary>
        public string DatasetLabel
        {
            get { return _datasetLabel; }
        }

        /// <summary>
        /// Version maximale de SQL server
        /// </summary>
        public Version MaxVersionSqlServer
        {
            get { return _maxVersionSqlServer; }
        }
        #endregion

        /// <summary>
        /// Constructeur permettant de choisir les applications.
        /// </summary>
        /// <param name="radicalApplication">Radical de l'application.</param>
        /// <param name="versionApplication">Version de l'application.</param>
        /// <param name="clientIdentity">Identité du client.</param>
        public DomainFilter(RadicalApplication radicalApplication, Version versionApplication, string clientIdentity)
            : this(radicalApplication, versionApplication, clientIdentity, int.MinValue, null) {}

        /// <summary>
        /// Constructeur permettant de choisir les applications et un domaine.
        /// </summary>
        /// <param name="radicalApplication">Radical de l'application.</param>
        /// <param name="versionApplication">Version de l'application.</param>
        /// <param name="clientIdentity">Identité du client.</param>
        /// <param name="idDomain">Identifiant du domaine.</param>
        public DomainFilter(RadicalApplication radicalApplication, Version versionApplication, string clientIdentity, int idDomain)
            : this(radicalApplication, versionApplication, clientIdentity, idDomain, null) { }

        /// <summary>
        /// Constructeur permettant de choisir les applications et un domaine d'après son identifiant et label
        /// </summary>
        /// <param name="radicalApplication">Radical de l'application.</param>
        /// <param name="versionApplication">Version de l'application.</param>
        /// <param name="clientIdentity">Identité du client.</param>
        /// <param name="idDomain">Identifiant du domaine.</param>
        /// <param name="datasetLabel">Label du domaine.</param>
        public DomainFilter(RadicalApplication radicalApplication, Version versionApplication, string clientIdentity, int idDomain, string datasetLabel)
            : this(radicalApplication, versionApplication, clientIdentity, idDomain, datasetLabel, null) { }

        /// <summary>
        /// Constructeur permettant de choisir les applications, un domaine d'après son identifiant et label et la version max de SqlServer
        /// </summary>
        /// <param name="radicalApplication">Radical de l'application.</param>
        /// <param name="versionApplication">Version de l'application.</param>
        /// <param name="clientIdentity">Identité du client.</param>
        /// <param name="idDomain">Identifiant du domaine.</param>
        /// <param name="datasetLabel">Label du domaine.</param>
        /// <param name="maxVersionSqlServer">Version max de SqlServer</param>
        public DomainFilter(RadicalApplication radicalApplication, Version versionApplication, 
            string clientIdentity, int idDomain, string datasetLabel, Version maxVersionSqlServer)
        {
            // Every chaining constructor ends here; the shorter ones pass int.MinValue and null
            // for what they omit.
            _radicalApplication = radicalApplication;
            _versionApplication = versionApplication;
            _clientIdentity = clientIdentity;
            _idDomain = idDomain;
            _datasetLabel = datasetLabel;
            _maxVersionSqlServer = maxVersionSqlServer;
        } //DomainFilter

        /// <summary>
        /// Constructeur permettant de choisir les applications et un domaine d'après 
        /// une description d'un package de sauvegarde.
        /// </summary>
        /// <param name="description">Description d'un package de sauvegarde.</param>
        public DomainFilter(BackupDescription description)
        {
            // The description must not be null; BaseLabel becomes the dataset label and
            // VersionSqlServer the maximum SQL Server version.
            _radicalApplication = description.RadicalApplication;
            _versionApplication = description.VersionApplication;
            _clientIdentity = description.ClientIdentity;
            _idDomain = description.IdDomain;
            _datasetLabel = description.BaseLabel;
            _maxVersionSqlServer = description.VersionSqlServer;
        } //DomainFilter
    } //DomainFilter
}
