namespace Lanlavik.Progiciel.Treatment
{
    using Lanlavik.Data.SqlClient;

    /// <summary>
    /// Description de la base de donnée pour la table TreatmentReport
    /// </summary>
    internal sealed class TreatmentReportDbDescription : DataAccessTableDescriptionBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name
        {
            get { return "TreatmentReport"; }
        }

        /// <summary>
        /// Constructeur sans paramètre
        /// </summary>
        public TreatmentReportDbDescription()
        {
            Id = new DataAccessFieldDescription("Id", this);
            DomainId = new DataAccessFieldDescription("DomainId", this);
            FunctionalId = new DataAccessFieldDescription("FunctionalId", this);
            TreatmentTypeId = new DataAccessFieldDescription("TreatmentTypeId", this);
            TreatmentStateId = new DataAccessFieldDescription("TreatmentStateId", this);
            StartDate = new DataAccessFieldDescription("StartDate", this);
            EndDate = new DataAccessFieldDescription("EndDate", this);
            Title = new DataAccessFieldDescription("Title", this);
            Comment = new DataAccessFieldDescription("Comment", this);
            ComputerName = new DataAccessFieldDescription("ComputerName", this);
            Grouping = new DataAccessFieldDescription("Grouping", this);
            UserCode = new DataAccessFieldDescription("UserCode", this);
            VersionApplication = new DataAccessFieldDescription("VersionApplication", this);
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
        /// Colonne DomainId
        /// </summary>
        public DataAccessFieldDescription DomainId
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne FunctionalId
        /// </summary>
        public DataAccessFieldDescription FunctionalId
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
        /// Colonne TreatmentStateId
        /// </summary>
        public DataAccessFieldDescription TreatmentStateId
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne StartDate
        /// </summary>
        public DataAccessFieldDescription StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne EndDate
        /// </summary>
        public DataAccessFieldDescription EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne Title
        /// </summary>
        public DataAccessFieldDescription Title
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

        /// <summary>
        /// Colonne ComputerName
        /// </summary>
        public DataAccessFieldDescription ComputerName
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne Grouping
        /// </summary>
        public DataAccessFieldDescription Grouping
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne UserCode
        /// </summary>
        public DataAccessFieldDescription UserCode
        {
            get;
            set;
        }

        /// <summary>
        /// Colonne VersionApplication
        /// </summary>
        public DataAccessFieldDescription VersionApplication
        {
            get;
            set;
        }
    }
}
