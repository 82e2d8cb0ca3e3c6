namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
    using System.Linq;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// ViewImportGenealogyReport
    /// </summary>
    public partial class ImportGenealogyReportView
    {
        /// <summary>
        /// Label du statut
        /// </summary>
        public string StatusLabel
        {
            // The status is always the finished one; this view does not show an in-progress or
            // failed status.
            get { return ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.FinishedStatus"); }
        }

        /// <summary>
        /// Label du résultat d'import
        /// </summary>
        public string ImportedResultLabel
        {
            // ImportedGenealogiesCount is nullable and passed to the resource format as is, so a
            // null count formats as an empty value.
            get { return ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.ImportedResult", ImportedGenealogiesCount); }
        }

        /// <summary>
        /// Label détaillé du résultat d'import
        /// </summary>
        public string RefusedResultLabel
        {
            get
            {
                // Only reasons listed below appear in the detail; a refused entry with any other
                // reason is counted in the total but gets no line.
                string result = ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResult", RefusedGenealogiesCount) + "\r\n";

                // FirstOrDefault takes the first entry per reason, so a second entry with the same
                // reason is ignored; a missing reason simply adds no line.
                ImportGenealogyReportRefusedView sexInvalidRefused = RefusedGenealogies.FirstOrDefault(item => item.Reason == ImportGenealogyReportReason.SexInvalid);
                if (sexInvalidRefused != null)
                    result += "\t- " + ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultSexInvalid", sexInvalidRefused.BreedersCount) + "\r\n";

                ImportGenealogyReportRefusedView additionalNoInvalidRefused = RefusedGenealogies.FirstOrDefault(item => item.Reason == ImportGenealogyReportReason.AdditionalNoInvalid);
                if (additionalNoInvalidRefused != null)
                result += "\t- " + ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultAdditionalNoInvalid", additionalNoInvalidRefused.BreedersCount) + "\r\n";

                // Lines follow this fixed order, not the order of RefusedGenealogies.
                ImportGenealogyReportRefusedView birthDateInvalidRefused = RefusedGenealogies.FirstOrDefault(item => item.Reason == ImportGenealogyReportReason.BirthDateInvalid);
                if (birthDateInvalidRefused != null)
                result += "\t- " + ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultBirthDateInvalid", birthDateInvalidRefused.BreedersCount) + "\r\n";

                ImportGenealogyReportRefusedView childTattooedRefused = RefusedGenealogies.FirstOrDefault(item => item.Reason == ImportGenealogyReportReason.ChildTattooed);
                if (childTattooedRefused != null)
                    result += "\t- " + ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultChildTattooed", childTattooedRefused.BreedersCount) + "\r\n";

                // The last line has no trailing line break, unlike the others; if it is absent the
                // text ends with the break of the previous line.
                ImportGenealogyReportRefusedView sexOriginSpecificRefused = RefusedGenealogies.FirstOrDefault(item => item.Reason == ImportGenealogyReportReason.SexOriginSpecificInvalid);
                if (sexOriginSpecificRefused != null)
                result += "\t- " + ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultSexOriginSpecificInvalid", sexOriginSpecificRefused.BreedersCount);
                
                return result;
            }
        }
    }
}
