namespace Lanlavik.Progiciel.ServiceModel
{
    using System;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.ServiceModel.Description;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Contexte client des applications IP : domaine, client et application transmis à chaque appel de service.
    /// </summary>
    public class ClientContext : ClientContextBase
    {
        /// <summary>
        /// Contexte du fournisseur de services de l'application (null s'il n'est pas un <see cref="ClientContext"/>).
        /// </summary>
        public static ClientContext Current
        {
            get { return ServiceProvider.Instance.ClientContext as ClientContext; }
        }

        /// <summary>
        /// Identifiant du domaine métier sollicité (-1 : aucun).
        /// </summary>
        public int DomainId
        {
            get
            {
                int domainId;
                return Int32.TryParse(this.GetValue(ContextNames.DomainId), out domainId) ? domainId : -1;
            }
            set { this.SetValue(ContextNames.DomainId, value); }
        }

        /// <summary>
        /// Identifiant du client.
        /// </summary>
        public string ClientId
        {
            get { return this.GetValue(ContextNames.ClientId); }
            set { this.SetValue(ContextNames.ClientId, value); }
        }

        /// <summary>
        /// Libellé de la base de données sollicitée.
        /// </summary>
        public string DataSetLabel
        {
            get { return this.GetValue(ContextNames.DataSetLabel); }
            set { this.SetValue(ContextNames.DataSetLabel, value); }
        }

        /// <summary>
        /// Nom de la base de données métier sollicitée.
        /// </summary>
        public string DataBaseName
        {
            get { return this.GetValue(ContextNames.DataBaseName); }
            set { this.SetValue(ContextNames.DataBaseName, value); }
        }

        /// <summary>
        /// Radical de l'application cliente.
        /// </summary>
        public string RadicalApplication
        {
            get { return this.GetValue(ContextNames.RadicalApplication); }
            set { this.SetValue(ContextNames.RadicalApplication, value); }
        }

        /// <summary>
        /// Utilisateur authentifié de la session (gardé côté client, non transmis).
        /// </summary>
        public User AuthenticatedUser { get; set; }

        /// <summary>
        /// Licence installée vérifiée à l'ouverture de la session (gardée côté client, non transmise).
        /// </summary>
        public InstalledLicence InstalledLicence { get; set; }
    }
}
