using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// View of the breeding export's filter in the VSI format (breeders to send, data since a date).
    /// The format puts no constraint on the chosen production units.
    /// </summary>
    public class ExportBreedingVsiIfipFilterView : ExportDataFilterView<ExportBreedingVsiIfipFilter>, IExportBreedingDataFilterView
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView> ExportBreedingVsiIfipFilterViewInstance = new EntityInstanceProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView, bool> SendAllBreederProperty = new EntityValueProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView, bool>("SendAllBreeder");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView, bool> SendAllDataSinceProperty = new EntityValueProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView, bool>("SendAllDataSince");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView, System.DateTime?> DataSinceDateProperty = new EntityValueProperty<ExportBreedingVsiIfipFilter, ExportBreedingVsiIfipFilterView, System.DateTime?>("DataSinceDate");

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
