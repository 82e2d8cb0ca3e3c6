using System;
using System.Collections.Generic;

namespace Lanlavik.IO
{
    /// <summary>
    /// Section d'un fichier Ini : ses clés et leurs valeurs, dans l'ordre du fichier.
    /// </summary>
    public class IniSection
    {
        private readonly string _name;
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        internal IniSection(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Value of the key (case ignored), or null when the section has no such key.
        /// </summary>
        public string GetValue(string key)
        {
            foreach (KeyValuePair<string, string> item in _items)
            {
                if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Number of lines (keys) of the section, repeated keys included.
        /// </summary>
        public int ItemCount
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Line at that position, in the order of the file: its key and its value.
        /// </summary>
        public KeyValuePair<string, string> GetItem(int index)
        {
            return _items[index];
        }

        internal void Add(string key, string value)
        {
            _items.Add(new KeyValuePair<string, string>(key, value));
        }
    }
}
