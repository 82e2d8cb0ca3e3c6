namespace Lanlavik.Progiciel.ServiceModel
{
    using System;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.ServiceModel.Description;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Contexte d'appel côté serveur des services IP : domaine, client et application de l'appel en cours.
    /// </summary>
    public partial class ServiceContext : ServiceContextBase
    {
        private const string DomainLocationName = "DomainLocation";

        /// <summary>
        /// Vue sur le contexte d'appel donné : les valeurs sont lues et écrites dans les siennes.
        /// </summary>
        private ServiceContext(ServiceContextBase context)
            : base(context.Scheme)
        {
            this.Properties = context.Properties;
        }

        /// <summary>
        /// Contexte de l'appel en cours, ou null hors appel.
        /// </summary>
        public static new ServiceContext Current
        {
            get
            {
                ServiceContextBase context = ServiceContextBase.Current;
                if (context == null)
                    return null;
                return context as ServiceContext ?? new ServiceContext(context);
            }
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
        /// Identifiant du client concerné par l'appel.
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
        /// Radical de l'application cliente.
        /// </summary>
        public string RadicalApplication
        {
            get { return this.GetValue(ContextNames.RadicalApplication); }
            set { this.SetValue(ContextNames.RadicalApplication, value); }
        }

        /// <summary>
        /// Emplacement du domaine sollicité, gardé pour la durée de l'appel.
        /// </summary>
        public DomainLocation DomainLocation
        {
            get
            {
                object value;
                return this.Properties.TryGetValue(DomainLocationName, out value) ? value as DomainLocation : null;
            }
            set { this.SetValue(DomainLocationName, value); }
        }
    }
}
