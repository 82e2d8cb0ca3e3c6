// Stands in for the Resx markup extension of the WPF localization library ({Resx ResxName=..., Key=...} in the default
// WPF XAML namespace): the string of Key in the .resx resources named ResxName, found among the loaded assemblies.
using System;
using System.Resources;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "Infralution.Localization.Wpf")]

namespace Infralution.Localization.Wpf
{
    /// <summary>
    /// Markup extension giving the string <see cref="Key"/> of the resources <see cref="ResxName"/>; the key itself when
    /// no loaded assembly holds those resources or the key.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class ResxExtension : MarkupExtension
    {
        /// <summary>Gets or sets the full name of the resources (the .resx base name).</summary>
        public string ResxName { get; set; }

        /// <summary>Gets or sets the key of the string in the resources.</summary>
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string resourceName = ResxName + ".resources";
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || Array.IndexOf(assembly.GetManifestResourceNames(), resourceName) < 0)
                {
                    continue;
                }
                string value = new ResourceManager(ResxName, assembly).GetString(Key);
                if (value != null)
                {
                    return value;
                }
            }
            return Key;
        }
    }
}
