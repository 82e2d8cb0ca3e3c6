/*
 * Finds files matching "*.Plugin.dll" in the directory given by PathUtils.GetCurrentAssemblyPath
 * and loads each one as an assembly. It reads every LanlavikPluginAssemblyAttribute on the
 * assembly and creates the type that the attribute names when that type implements IMaintPlugin.
 * Each created instance goes into one static list, which Plugins exposes. Errors are traced and
 * caught per file and per type, so one broken assembly or class does not stop the others from
 * loading. Plugins stays empty until RegisterPlugins has run, and the list is never cleared, so a
 * second call adds a second instance of every plugin.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Lanlavik.IO;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Loads plugins
    /// </summary>
    public static class MaintPluginManager
    {
        #region Constants

        /// <summary>
        /// The Application Configuration file entry for assemblies.
        /// </summary>
        public static readonly string PluginAssemblyConfigKey = "pluginAssemblies";

        #endregion

        #region Fields

        /// <summary>
        /// Shared by RegisterPlugins, which appends to it, and Plugins, which returns this same
        /// instance.
        /// </summary>
        static ICollection<IMaintPlugin> _plugins = new List<IMaintPlugin>();

        #endregion

        #region Methods

        /// <summary>
        /// Registers plugins.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void RegisterPlugins()
        {
            // List all files at plugin directory:
            var pluginFiles = Directory.GetFiles(PathUtils.GetCurrentAssemblyPath(), "*.Plugin.dll");

            if (pluginFiles != null)
            {
                // For each file in directory, try to find plugin define
                foreach (string pluginFile in pluginFiles)
                {
                    string filePath = pluginFile;

                    try
                    {
                        // Assembly.LoadFile requires an absolute path, so a relative name is made
                        // absolute against the same directory that was searched.
                        if (!Path.IsPathRooted(filePath))
                        {
                            filePath = Path.Combine(PathUtils.GetCurrentAssemblyPath(), filePath);
                        }

                        // Any failure while loading or inspecting this file, such as a file that
                        // is not a valid assembly, lands in the outer catch below, which logs the
                        // file name and moves on to the next file.
                        Assembly pluginAssembly = Assembly.LoadFile(filePath);
                        if (pluginAssembly != null)
                        {
                            // An assembly without the attribute yields no entries here and so
                            // contributes no plugin.
                            foreach (Attribute attribute in pluginAssembly.GetCustomAttributes(typeof(LanlavikPluginAssemblyAttribute)))
                            {
                                var assemPluginAttribute = attribute as LanlavikPluginAssemblyAttribute;
                                if (assemPluginAttribute != null)
                                {
                                    Type pluginClass;

                                    try
                                    {
                                        // Assembly.GetType returns null when no type has that
                                        // name, which skips the entry silently. A null or empty
                                        // name throws ArgumentException (or its subclass
                                        // ArgumentNullException), which is caught below.
                                        pluginClass = pluginAssembly.GetType(assemPluginAttribute.PluginClass);

                                        // A named type that exists but does not implement
                                        // IMaintPlugin is skipped without any trace message.
                                        if (pluginClass != null && typeof(IMaintPlugin).IsAssignableFrom(pluginClass))
                                        {
                                            try
                                            {
                                                // This needs a public parameterless constructor. A
                                                // missing constructor, an abstract type or an
                                                // exception thrown inside the constructor raises an
                                                // exception that the catch below logs, and the
                                                // plugin is then skipped.
                                                var plugin = Activator.CreateInstance(pluginClass) as IMaintPlugin;
                                                if (plugin != null)
                                                {
                                                    _plugins.Add(plugin);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Trace.TraceError(string.Format(CultureInfo.CurrentUICulture, "Impossible d'instancier le plugin de type {0}", pluginClass.FullName));
                                                Trace.Write(ex);
                                            }
                                        }
                                    }
                                    catch (ArgumentException)
                                    {
                                        Trace.TraceError("Impossible de charger le type de plugin.");
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError(string.Format(CultureInfo.CurrentUICulture, "Impossible de charger l'assembly {0}.", pluginFile));
                        Trace.Write(ex);
                    }
                }
            }
            else
            {
                Trace.TraceError("Impossible de parcourir le répertoire courant.");
            }
        }

        /// <summary>
        /// Gets registered plugins.
        /// </summary>
        public static IEnumerable<IMaintPlugin> Plugins
        {
            get
            {
                // Returns the live list, so callers see whatever RegisterPlugins has added up to
                // the moment they enumerate it.
                return _plugins;
            }
        }

        #endregion
    }
}
