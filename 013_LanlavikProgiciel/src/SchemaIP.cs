/*
 * Describes the IP database schema to the data access layer. Name reports the schema name, and
 * four properties give table descriptions for treatment reports, report information, states and
 * types. Each property passes its own backing field by reference, together with this schema, to
 * the base class's GetTableInstance and returns what that call gives. These fields are not
 * assigned anywhere else in the class.
 */
namespace Lanlavik.Progiciel
{
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.Treatment;

    internal sealed class SchemaIP : DataAccessSchemaDescriptionBase<SchemaIP>
    {
        private TreatmentReportDbDescription _treatmentReport;
        private TreatmentReportInformationDbDescription _treatmentReportInformation;
        private TreatmentStateDbDescription _treatmentState;
        private TreatmentTypeDbDescription _treatmentType;

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                // The parameter storage procedures and functions use this same IP prefix.
                return "IP";
            }
        }
        
        public TreatmentReportDbDescription TreatmentReport
        {
            get
            {
                return GetTableInstance(ref _treatmentReport, this);
            }
        }

        public TreatmentReportInformationDbDescription TreatmentReportInformation
        {
            get
            {
                return GetTableInstance(ref _treatmentReportInformation, this);
            }
        }

        public TreatmentStateDbDescription TreatmentState
        {
            get
            {
                return GetTableInstance(ref _treatmentState, this);
            }
        }

        public TreatmentTypeDbDescription TreatmentType
        {
            get
            {
                return GetTableInstance(ref _treatmentType, this);
            }
        }
    }
}
