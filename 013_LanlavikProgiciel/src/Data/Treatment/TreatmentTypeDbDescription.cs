namespace Lanlavik.Progiciel.Data.Treatment
{
    using Lanlavik.Data.SqlClient;

    /// <summary>
    /// Description de la base de donnée pour la table TreatmentType
    /// </summary>
    internal sealed class TreatmentTypeDbDescription : DataAccessTableDescriptionBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name
        {
            get
            {
                // This string must match the table name in the database.
                return "TreatmentType";
            }
        }

        /// <summary>
        /// Constructeur sans paramètre
        /// </summary>
        public TreatmentTypeDbDescription()
        {
            // Each field name must match a column of the TreatmentType table.
            this.Id = new DataAccessFieldDescription("Id", this);
            // The application label and the treatment type label are stored as two separate
            // resource keys.
            this.ResourceIdApplication = new DataAccessFieldDescription("ResourceIdApplication", this);
            this.ResourceIdType = new DataAccessFieldDescription("ResourceIdType", this);
        }

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        public DataAccessFieldDescription Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets la clé de ressources du libellé de l'application
        /// </summary>
        public DataAccessFieldDescription ResourceIdApplication
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets la clé de ressources du libellé du traitement
        /// </summary>
        public DataAccessFieldDescription ResourceIdType
        {
            get;
            set;
        }
    }
}
