using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// Export of the breeding data: the production units of the chosen repository, the export's target and filter,
    /// the queued treatment and its progress or error.
    /// </summary>
    public class UIExportBreeding
    {
        public List<ExportBreedingProductionUnit> ProductionUnits { get; set; }

        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

        public ExportDataTarget Target { get; set; }

        public ExportDataFilter Filter { get; set; }

        public string ProgressFormatLabel { get; set; }

        public bool? IsError { get; set; }

        public string ErrorMessage { get; set; }

        public Guid TreatmentReportId { get; set; }

        public UIExportBreeding()
        {
            ProductionUnits = new List<ExportBreedingProductionUnit>();
        }
    }
}
