using System;
using System.Collections.Generic;

namespace Lanlavik.IO
{
    /// <summary>
    /// Sections d'un fichier Ini.
    /// </summary>
    public class IniSectionCollection
    {
        private readonly List<IniSection> _sections = new List<IniSection>();

        /// <summary>
        /// Section of that name (case ignored), or null when the file has none.
        /// </summary>
        public IniSection this[string name]
        {
            get { return _sections.Find(section => string.Equals(section.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// Section at that position, in the order of the file.
        /// </summary>
        public IniSection this[int index]
        {
            get { return _sections[index]; }
        }

        /// <summary>
        /// Number of sections of the file.
        /// </summary>
        public int Count
        {
            get { return _sections.Count; }
        }

        internal void Add(IniSection section)
        {
            _sections.Add(section);
        }
    }
}
