using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// View of the breeding export's filter in the VSI for the Topigs International scheme format (breeders to send, data since a date).
    /// The format puts no constraint on the chosen production units.
    /// </summary>
    public class ExportBreedingVsiTopigsInternationalFilterView : ExportDataFilterView<ExportBreedingVsiTopigsInternationalFilter>, IExportBreedingDataFilterView
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView> ExportBreedingVsiTopigsInternationalFilterViewInstance = new EntityInstanceProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView, bool> SendAllBreederProperty = new EntityValueProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView, bool>("SendAllBreeder");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView, bool> SendAllDataSinceProperty = new EntityValueProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView, bool>("SendAllDataSince");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView, System.DateTime?> DataSinceDateProperty = new EntityValueProperty<ExportBreedingVsiTopigsInternationalFilter, ExportBreedingVsiTopigsInternationalFilterView, System.DateTime?>("DataSinceDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool SendAllBreeder
        {
            get { return GetValue(SendAllBreederProperty); }
            set { SetValue(SendAllBreederProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool SendAllDataSince
        {
            get { return GetValue(SendAllDataSinceProperty); }
            set { SetValue(SendAllDataSinceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? DataSinceDate
        {
            get { return GetValue(DataSinceDateProperty); }
            set { SetValue(DataSinceDateProperty, value); }
        }

        public BusinessResult IsValid(List<ExportBreedingProductionUnit> productionUnits)
        {
            return new BusinessResult();
        }
    }
}
