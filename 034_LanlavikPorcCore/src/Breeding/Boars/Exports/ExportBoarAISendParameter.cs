using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{ 
    /// <summary>
    /// Target and format for sending the exported data.
    /// </summary>
    public class ExportBoarAISendParameter
    {
        public ExportDataTarget TargetParameter { get; set; }
        public string FormatData { get; set; }
    }
}
