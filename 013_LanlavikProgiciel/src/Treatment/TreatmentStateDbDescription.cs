namespace Lanlavik.Progiciel.Treatment
{
    using Lanlavik.Data.SqlClient;

    /// <summary>
    /// Description de la base de donnée pour la table TreatmentState
    /// </summary>
    internal sealed class TreatmentStateDbDescription : DataAccessTableDescriptionBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name
        {
            get
            {
                // This string must match the table name in the database.
                return "TreatmentState";
            }
        }

        /// <summary>
        /// Constructeur sans paramètre
        /// </summary>
        public TreatmentStateDbDescription()
        {
            // Each field name must match a column of the TreatmentState table.
            Id = new DataAccessFieldDescription("Id", this);
            ResourceId = new DataAccessFieldDescription("ResourceId", this);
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
        /// Gets or sets la clé de ressources du libellé du traitement
        /// </summary>
        public DataAccessFieldDescription ResourceId
        {
            // Holds a resource key for the label, not the label text itself.
            get;
            set;
        }
    }
}
