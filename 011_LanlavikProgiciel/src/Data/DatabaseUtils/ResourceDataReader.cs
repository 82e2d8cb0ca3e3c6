using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Lanlavik.Data;
using Lanlavik.Data.DatabaseUtils;

namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
    /// <summary>
    /// The strings of a localized resource assembly (e.g. IW.Res.Localized.dll, beside the application) in one culture,
    /// read as rows for <see cref="ResourceDataManager"/>: 0 resource id, 1 language, 2 country, 3 text, 4 module table,
    /// 5 resource name, 6 target.
    /// Each embedded resource "{assembly}.{module}[.{sub}...].resources" is a module: a string "Key" of it gets the id
    /// "{schema}.{module}[.{sub}...].Key" (the layout <see cref="ResourceDataManager.ImportFromDataBase(string, string, string, string)"/>
    /// writes back) and belongs to the module table "{schema}.{module}", the schema being the one <see cref="Schemas"/>
    /// gives the module, else <see cref="Schema"/>. The strings are for every target.
    /// </summary>
    public class ResourceDataReader : ListDataReader<ResourceDataReader.ResourceRow>, IDataReader
    {
        private readonly Dictionary<string, string> _schemas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the strings of the resource assembly file in the culture "{language}-{country}" (the neutral strings where
        /// the culture has none).
        /// </summary>
        public ResourceDataReader(string resourceAssemblyFile, string country, string language)
            : base(ReadRows(resourceAssemblyFile, country, language))
        {
        }

        /// <summary>Schema of the module tables and resource ids.</summary>
        public string Schema { get; set; }

        /// <summary>Schema of given modules (module name to schema), in place of <see cref="Schema"/>.</summary>
        public IDictionary<string, string> Schemas
        {
            get { return _schemas; }
        }

        private string SchemaOf(string module)
        {
            string schema;
            return _schemas.TryGetValue(module, out schema) ? schema : Schema;
        }

        private static IEnumerable<ResourceRow> ReadRows(string resourceAssemblyFile, string country, string language)
        {
            string path = Path.IsPathRooted(resourceAssemblyFile) ? resourceAssemblyFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, resourceAssemblyFile);
            Assembly assembly = Assembly.LoadFrom(path);
            CultureInfo culture = CultureInfo.GetCultureInfo(language + "-" + country);
            string prefix = assembly.GetName().Name + ".";
            var rows = new List<ResourceRow>();
            foreach (string resourceName in assembly.GetManifestResourceNames().Where(name => name.EndsWith(".resources", StringComparison.Ordinal)))
            {
                string baseName = resourceName.Substring(0, resourceName.Length - ".resources".Length);
                string modulePath = baseName.StartsWith(prefix, StringComparison.Ordinal) ? baseName.Substring(prefix.Length) : baseName;
                ResourceSet strings = new ResourceManager(baseName, assembly).GetResourceSet(culture, true, true);
                foreach (DictionaryEntry entry in strings)
                {
                    if (entry.Value is string)
                    {
                        rows.Add(new ResourceRow(modulePath, (string)entry.Key, language, country, (string)entry.Value));
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Moves to the next row and binds it to this reader, whose schemas are set after it is built.
        /// </summary>
        public new bool Read()
        {
            bool read = base.Read();
            if (read)
            {
                CurrentItem.Reader = this;
            }
            return read;
        }

        /// <summary>
        /// One string of the resource assembly (columns in this order).
        /// </summary>
        public sealed class ResourceRow
        {
            private readonly string _modulePath;
            internal ResourceDataReader Reader;

            internal ResourceRow(string modulePath, string name, string language, string country, string text)
            {
                _modulePath = modulePath;
                ResourceName = name;
                LanguageId = language;
                CountryId = country;
                Text = text;
            }

            private string Module
            {
                get { return _modulePath.Split('.')[0]; }
            }

            /// <summary>"{schema}.{module path}.{name}".</summary>
            public string ResourceId
            {
                get { return Reader.SchemaOf(Module) + "." + _modulePath + "." + ResourceName; }
            }

            public string LanguageId { get; private set; }

            public string CountryId { get; private set; }

            public string Text { get; private set; }

            /// <summary>Module table "{schema}.{module}".</summary>
            public string ModuleName
            {
                get { return Reader.SchemaOf(Module) + "." + Module; }
            }

            public string ResourceName { get; private set; }

            /// <summary>Valid for every target.</summary>
            public string Target
            {
                get { return DatabaseUtilsConst.TARGET_VIDE; }
            }
        }
    }
}
