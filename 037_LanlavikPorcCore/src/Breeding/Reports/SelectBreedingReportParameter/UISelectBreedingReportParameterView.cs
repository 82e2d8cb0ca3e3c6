namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter
{
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;


    /// <summary>
    /// Vue pour l'écran de sélection des paramètres pour le rapport partagé
    /// </summary>
    public partial class UISelectBreedingReportParameterView
    {
        /// <summary>
        /// Paramètres du rapport
        /// </summary>
        public IViewBase<ReportParameterDetail> ReportParameterDetail
        {
            // Returns the shared detail view through its base interface, so callers see the common
            // report parameters and not the concrete card type.
            get
            {
                // Reads through the static reference property, so the value is whatever view was
                // assigned to it and may be null if none was set.
                return this.GetValue(ReportParameterDetailProperty);
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UISelectBreedingReportParameterView"/>. 
        /// </summary>
        public UISelectBreedingReportParameterView()
        {
            
        }

        // Instance property

        /// <summary>
        /// Static EntityReferenceProperty object
        /// </summary>
        public static readonly ViewBase<UISelectBreedingReportParameter>.EntityReferenceProperty<UISelectBreedingReportParameterView, ReportParameterDetail, IViewBase<ReportParameterDetail>> ReportParameterDetailProperty = new ViewBase<UISelectBreedingReportParameter>.EntityReferenceProperty<UISelectBreedingReportParameterView, ReportParameterDetail, IViewBase<ReportParameterDetail>>("ReportParameterDetail");

    }
}
