namespace Lanlavik.Configuration
{
    using System;
    using System.Configuration;
    using System.Globalization;

    /// <summary>
    /// Fournisseur de la ligne de commande
    /// </summary>
    internal class ParameterCommandLineProvider : ParameterProviderBase
    {
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

            // Get section settings
            string sectionName = GetSectionName(context);

            // Get the parameter instance and register in static class ParameterProviderBase
            ParameterSectionBase parameterObject = GetParameterObject(context);

            // Keys on the command line have the form "Section.Property", e.g. "Client.Timeout".
            foreach (SettingsProperty property in collection)
            {
                // Variables
                string cfmParameterName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", sectionName, property.Name);

                // Init
                SettingsPropertyValue newValue = new SettingsPropertyValue(property);
                // Explicitly unset: Mono's SettingsPropertyValue otherwise serializes the type's default,
                // where .NET Framework gives null.
                newValue.SerializedValue = null;

                object result = CommandLineHelper.GetValueFlag(cfmParameterName, null);
                if (result != null)
                {
                    // The command-line value is kept as a string; converting it to the property
                    // type is left to the settings system.
                    newValue.SerializedValue = result;
                }

                if (newValue.SerializedValue == null)
                {
                    // The default is assigned as the same object, so callers can test "no
                    // override" with a reference comparison (==).
                    newValue.SerializedValue = property.DefaultValue;
                }

                // Loaded values are not dirty, so a save does not write them back.
                newValue.IsDirty = false;
                values.Add(newValue);
            }

            return values;
        }

        /// <summary>
        /// Une méthode qui retourne le nom de la section
        /// </summary>
        /// <param name="context">Context fournissant des propriétés sur le contexte lors de l'appel</param>
        /// <returns> Le nom de la section</returns>
        protected override string GetSectionName(SettingsContext context)
        {
            // Remove Default.[ScopeName] ou Default[ScopeName]
            return ((string)context["GroupName"]).Replace("Default.", string.Empty).Replace("Default", string.Empty);
        }
    }
}
