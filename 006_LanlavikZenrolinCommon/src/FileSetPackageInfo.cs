using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="FileSetPackageInfoView"/>.
    /// </summary>
    public class FileSetPackageInfo
    {
        public string PathFile { get; set; }
        public long? SizeFile { get; set; }
        public List<FileSetElementInfo> PhysicalContent { get; set; } = new List<FileSetElementInfo>();
        public List<FileSetElementInfo> LogicalContent { get; set; } = new List<FileSetElementInfo>();
        public List<ComplementInfo> ComplementInfos { get; set; } = new List<ComplementInfo>();
    }
}
