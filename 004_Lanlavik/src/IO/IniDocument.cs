using System;
using System.IO;
using System.Text;

namespace Lanlavik.IO
{
    /// <summary>
    /// Fichier Ini chargé en mémoire : des sections "[Nom]" de lignes "Clé = Valeur".
    /// Lines starting with ';' or '#' are comments. Section and key names ignore case, and the
    /// first occurrence of a repeated section or key wins.
    /// </summary>
    public class IniDocument
    {
        private readonly IniSectionCollection _sections = new IniSectionCollection();

        /// <summary>
        /// Lit le fichier Ini standard indiqué.
        /// </summary>
        /// <param name="filePath">Chemin du fichier.</param>
        public IniDocument(string filePath)
        {
            // Lines before the first section header belong to a section with an empty name.
            IniSection currentSection = null;
            foreach (string rawLine in File.ReadAllLines(filePath, Encoding.Default))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                {
                    continue;
                }

                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    currentSection = _sections[name];
                    if (currentSection == null)
                    {
                        currentSection = new IniSection(name);
                        _sections.Add(currentSection);
                    }

                    continue;
                }

                if (currentSection == null)
                {
                    currentSection = new IniSection(string.Empty);
                    _sections.Add(currentSection);
                }

                int separator = line.IndexOf('=');
                if (separator < 0)
                {
                    currentSection.Add(line, string.Empty);
                }
                else
                {
                    currentSection.Add(line.Substring(0, separator).Trim(), line.Substring(separator + 1).Trim());
                }
            }
        }

        /// <summary>
        /// Lit le fichier Ini indiqué, écrit au format donné ; tous les formats "Clé = Valeur" se lisent de même.
        /// </summary>
        /// <param name="filePath">Chemin du fichier.</param>
        /// <param name="fileType">Format du fichier.</param>
        public IniDocument(string filePath, IniFileType fileType)
            : this(filePath)
        {
        }

        /// <summary>
        /// Sections du fichier, dans l'ordre du fichier.
        /// </summary>
        public IniSectionCollection Sections
        {
            get { return _sections; }
        }
    }
}
