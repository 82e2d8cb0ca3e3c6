namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter
{
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Windows.Data;


    /// <summary>
    /// Vue pour les paramètres du rapport.
    /// </summary>
    /// <typeparam name="T">Type d'entity pour paramètre du rapport spécifique</typeparam>
    public partial class ReportParameterDetailView<T> : EntityViewBase<T> where T : ReportParameterDetail
    {
        /// <summary>
        /// Build ReportParameterDetailView
        /// </summary>
        public ReportParameterDetailView()
        {
        }
    }

    /// <summary>
    /// Vue pour les paramètres du rapport.
    /// </summary>
    public class ReportParameterDetailView
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ReportParameterDetailView"/>. 
        /// </summary>
        public ReportParameterDetailView()
        {
        }
    }
}
