namespace Lanlavik.Configuration
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Security.Permissions;
    using Lanlavik.Diagnostics;
    using Lanlavik.IO;

    /// <summary>
    /// Fournisseur de fichier ini
    /// </summary>
    public class ParameterIniFileProvider : ParameterProviderBase
    {
        /// <summary>
        /// Ini file path
        /// </summary>
        private readonly string _filePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterIniFileProvider"/> class.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        public ParameterIniFileProvider(string filePath)
        {
            this._filePath = filePath;
        }

        /// <summary>
        /// The get property values.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="collection">
        /// The collection.
        /// </param>
        /// <returns>
        /// </returns>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            // A missing file gives an empty collection and a trace entry, not an exception.
            if (File.Exists(this._filePath))
            {
                IniDocument doc = new IniDocument(this._filePath);

                // Get section settings
                string sectionName = this.GetSectionName(context).ToLowerInvariant();

                // Get the parameter instance and register in static class ParameterProviderBase
                ParameterSectionBase parameterObject = this.GetParameterObject(context);

                foreach (SettingsProperty property in collection)
                {
                    // Variables
                    string cfmParameterName = property.Name.ToLowerInvariant();

                    // Init
                    SettingsPropertyValue newValue = new SettingsPropertyValue(property);
                    // Explicitly unset: Mono's SettingsPropertyValue otherwise serializes the type's default,
                    // where .NET Framework gives null.
                    newValue.SerializedValue = null;

                    // Properties missing from the file are still added, with a null
                    // SerializedValue, so the result lines up with the requested collection.
                    if (doc.Sections[sectionName] != null) // If there is a value to get
                    {
                        if (doc.Sections[sectionName].GetValue(cfmParameterName) != null)
                        {
                            // No default is filled in here; the caller treats null as "not set in
                            // this file".
                            newValue.SerializedValue = doc.Sections[sectionName].GetValue(cfmParameterName);
                        }
                    }

                    newValue.IsDirty = false;
                    values.Add(newValue);
                }
            }
            else
            {
                Trace.WriteLine("File does not exist : " + this._filePath, TraceLevel.Error);
            }

            return values;
        }

        /// <summary>
        /// Une méthode qui retourne le nom de la section
        /// </summary>
        /// <param name="context">
        /// Context fournissant des propriétés sur le contexte lors de l'appel
        /// </param>
        /// <returns>
        /// Le nom de la section
        /// </returns>
        protected override string GetSectionName(SettingsContext context)
        {
            // Remove Default.[ScopeName] ou Default[ScopeName]
            return ((string)context["GroupName"]).Replace("Default.", string.Empty).Replace("Default", string.Empty);
        }
    }
}
