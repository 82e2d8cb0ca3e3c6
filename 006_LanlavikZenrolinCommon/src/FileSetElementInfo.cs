using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// An element of a file set (a file of the package, or a folder holding other elements), shown by
    /// <see cref="FileSetElementInfoView"/>.
    /// </summary>
    public class FileSetElementInfo
    {
        private static readonly char[] Separators = { '/', '\\' };

        public FileSetElementInfo()
        {
        }

        /// <summary>
        /// A file of the package: its full name in the package, its name and its index.
        /// </summary>
        public FileSetElementInfo(string internalName, int indexInPackage)
        {
            InternalName = internalName;
            Name = internalName == null ? null : internalName.Substring(internalName.LastIndexOfAny(Separators) + 1);
            IndexInPackage = indexInPackage;
        }

        /// <summary>
        /// The folder of the given level of a path split into folder names: named after that folder, its internal name is
        /// the path down to it.
        /// </summary>
        public FileSetElementInfo(string[] parentsName, int level)
        {
            Name = parentsName[level];
            InternalName = string.Join("/", parentsName, 0, level + 1);
            IndexInPackage = level;
        }

        /// <summary>
        /// The folder names of a path in the package ("a/b/c.xml" gives a and b).
        /// </summary>
        public static string[] ParentsName(string filePath)
        {
            string[] names = filePath.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            Array.Resize(ref names, Math.Max(names.Length - 1, 0));
            return names;
        }

        public string InternalName { get; set; }
        public string Name { get; set; }
        public Collection<ComplementInfo> ComplementInfos { get; set; } = new Collection<ComplementInfo>();
        public int? IndexInPackage { get; set; }
        public Collection<FileSetElementInfo> Content { get; set; } = new Collection<FileSetElementInfo>();
    }
}
