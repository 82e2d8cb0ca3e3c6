/*
 * Export target made of a kind, a path, a file name and a compression flag; the constructor turns
 * compression on by default.
 */
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    public class ExportBoarAIVsiTarget : ExportDataTarget
    {
        public ExportDataTargetKind TargetKind { get; set; }
        public string Path { get; set; }
        public string FileName { get; set; }
        public bool IsCompress { get; set; }

        public ExportBoarAIVsiTarget()
        {
            IsCompress = true;
        }
    }
}
