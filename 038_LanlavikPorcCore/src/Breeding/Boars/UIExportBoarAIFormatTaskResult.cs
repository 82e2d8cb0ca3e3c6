using System;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Result of the AI boars export task: the treatment report and the exported data (text).
    /// </summary>
    public class UIExportBoarAIFormatTaskResult
    {
        public Guid TreatmentReportId { get; set; }

        public string Data { get; set; }
    }
}
