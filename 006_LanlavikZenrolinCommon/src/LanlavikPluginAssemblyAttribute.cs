using System;
using System.Reflection;
using System.Windows.Forms;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Represents the metadata of a plugin assembly. See <see cref="MaintPluginManager"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class LanlavikPluginAssemblyAttribute : Attribute
    {
        /// <summary>
        /// The name is stored as given; it is resolved only by MaintPluginManager when the assembly
        /// is loaded, so a wrong name fails there, not here.
        /// </summary>
        private string _pluginClass;

        /// <summary>
        /// Creates an instance of <see cref="LanlavikPluginAssemblyAttribute"/>
        /// </summary>
        /// <param name="pluginClass">The fully qualified name of the type (class or struct) that represents the plugin as defined in the assembly.</param>
        public LanlavikPluginAssemblyAttribute(string pluginClass)
        {
            // No check is made here: a null or empty name is accepted and only makes the later
            // type lookup fail.
            _pluginClass = pluginClass;
        }

        /// <summary>
        /// Gets the fully qualified name of the type (class or struct) that represents the plugin as defined in the assembly.
        /// </summary>
        public string PluginClass { get { return _pluginClass; } }
    }
}
