using System;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Export of the AI boars: the export repository chosen, the queued treatment and its progress or error.
    /// </summary>
    public class UIExportBoarAI
    {
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

        public ExportDataTarget Target { get; set; }

        public ExportDataFilter Filter { get; set; }

        public Guid TreatmentReportId { get; set; }

        public string ProgressFormatLabel { get; set; }

        public bool? IsError { get; set; }

        public string ErrorMessage { get; set; }
    }
}
