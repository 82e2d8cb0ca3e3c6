namespace Lanlavik.Progiciel.Treatment
{
    using Lanlavik.Data.SqlClient;

    /// <summary>
    /// Description de la base de donnée pour la table TreatmentReportInformation
    /// </summary>
    internal sealed class TreatmentReportInformationDbDescription : DataAccessTableDescriptionBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name
        {
            get { return "TreatmentReportInformation"; }
        }

        /// <summary>
        /// Constructeur sans paramètre
        /// </summary>
        public TreatmentReportInformationDbDescription()
        {
            Id = new DataAccessFieldDescription("Id", this);
            TreatmentReportId = new DataAccessFieldDescription("TreatmentReportId", this);
            DomainId = new DataAccessFieldDescription("DomainId", this);
            TreatmentTypeId = new DataAccessFieldDescription("TreatmentTypeId", this);
            Comment = new DataAccessFieldDescription("Comment", this);
        }

        /// <summary>
        /// Colonne Id
        /// </summary>
        public DataAccessFieldDescription Id
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne TreatmentReportId
        /// </summary>
        public DataAccessFieldDescription TreatmentReportId
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne DomainId
        /// </summary>
        public DataAccessFieldDescription DomainId
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne TreatmentTypeId
        /// </summary>
        public DataAccessFieldDescription TreatmentTypeId
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne Comment
        /// </summary>
        public DataAccessFieldDescription Comment
        {
            get;
            set;
        }
    }
}
