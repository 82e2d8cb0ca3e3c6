using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Result of the breeding export's format task: the treatment report opened and the data formatted per step.
    /// </summary>
    public class UIExportBreedingFormatTaskResult
    {
        public Guid TreatmentReportId { get; set; }

        public List<ExportBreedingFormatData> Datas { get; set; }

        public UIExportBreedingFormatTaskResult()
        {
            Datas = new List<ExportBreedingFormatData>();
        }
    }
}
