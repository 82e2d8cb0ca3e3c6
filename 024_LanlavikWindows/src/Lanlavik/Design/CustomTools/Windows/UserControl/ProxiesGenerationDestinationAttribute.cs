using System;

namespace Lanlavik.Design.CustomTools.Windows.UserControl
{
    /// <summary>
    /// Attribut permettant de position la destination des proxies générés.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public sealed class ProxiesGenerationDestinationAttribute : Attribute
    {
        /// <summary>
        /// Retourn le nom de l'assembly à ajouter dans la liste des assemblys des entités.
        /// </summary>
        public string ProxiesAssemblyName
        {
            // Read-only; the value is fixed when the attribute is applied to the assembly.
            get
            {
                return _proxiesAssemblyName;
            }
        }
        private readonly string _proxiesAssemblyName;

        /// <summary>
        /// Construit l'attribut avec le nom de l'assembly.
        /// </summary>
        /// <param name="proxiesAssemblyName">Nom de l'assembly à ajouter dans la liste des assemblys des entités.</param>
        public ProxiesGenerationDestinationAttribute(string proxiesAssemblyName)
        {
            // Stored as given; no check is made for null or empty names.
            _proxiesAssemblyName = proxiesAssemblyName;
        }
    }
}
