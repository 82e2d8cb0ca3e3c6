/*
 * Holds a package file's path and optional size, its elements in two separate trees (physical and
 * logical), and extra label/value details.
 */
using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="FileSetPackageInfoView"/>.
    /// </summary>
    public class FileSetPackageInfo
    {
        public string PathFile { get; set; }
        public long? SizeFile { get; set; }
        /// <summary>
        /// Both content collections start empty rather than null.
        /// </summary>
        public Collection<FileSetElementInfo> PhysicalContent { get; set; } = new Collection<FileSetElementInfo>();
        public Collection<FileSetElementInfo> LogicalContent { get; set; } = new Collection<FileSetElementInfo>();
        public Collection<ComplementInfo> ComplementInfos { get; set; } = new Collection<ComplementInfo>();
    }
}
