using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// Représente la vue des filtres d'export de données d'élévage au format IRTA
    /// </summary>
    public class ExportBreedingIrtaFilterView
                : ExportDataFilterView<ExportBreedingIrtaFilter>,
                 IExportBreedingDataFilterView
    {
        /// <summary>
        /// Represents the view instance property for the 'ExportBreedingIrtaFilter' entity or entity view.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportBreedingIrtaFilter, ExportBreedingIrtaFilterView> ExportBreedingIrtaFilterViewInstance = new EntityInstanceProperty<ExportBreedingIrtaFilter, ExportBreedingIrtaFilterView>();

        /// <summary>
        /// Vérifie si les élémés sélectionnés répondent aux exigences que l’export IRTA impose
        /// </summary>
        /// <param name="productionUnits">la liste des éléments à exporter</param>
        /// <returns>les erreurs détectés, liste vide sinon</returns>
        public BusinessResult IsValid(List<ExportBreedingProductionUnit> productionUnits)
        {
            if (productionUnits == null) throw new ArgumentNullException("productionUnits");

            BusinessResult res = new BusinessResult();
            foreach (ExportBreedingProductionUnit pu in productionUnits)
            {
                //N° de site supérieur à 8 caractères non autorisés en IRTA, devant impérativement être de 8 caractères
                if (pu.SiteNumber.Length > 8)
                {
                    res.AddError(BusinessErrorKindsCore.Export.ProductionUnitAddressError, "Core.Breeding.Exports.Messages.ProductionUnitSiteNumberIrtaError", pu.SiteNumber);
                }
            }

            //Return result
            return res;
        }

    }
}
