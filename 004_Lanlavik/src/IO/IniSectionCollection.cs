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

        internal void Add(IniSection section)
        {
            _sections.Add(section);
        }
    }
}
