using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="FileSetElementInfoView"/>.
    /// </summary>
    public class FileSetElementInfo
    {
        public string InternalName { get; set; }
        public string Name { get; set; }
        public List<ComplementInfo> ComplementInfos { get; set; } = new List<ComplementInfo>();
        public int? IndexInPackage { get; set; }
        public List<FileSetElementInfo> Content { get; set; } = new List<FileSetElementInfo>();
    }
}
