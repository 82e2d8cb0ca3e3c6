using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Lanlavik.Resources
{
    /// <summary>
    /// Reads strings, numbers and streams from the resource assemblies registered on it.
    /// A resource id that no registered assembly holds is returned as is.
    /// </summary>
    public class ResourceHelper
    {
        /// <summary>
        /// The resource assemblies registered, in registration order (the first found wins).
        /// </summary>
        internal readonly List<ResourcesAssemblyHandler> _resourcesAssemblyHandlers = new List<ResourcesAssemblyHandler>();

        /// <summary>
        /// Resource id prefixes replaced by others (alias → target), e.g. set per request on a server.
        /// </summary>
        internal readonly Dictionary<string, string> _resourcesAliases = new Dictionary<string, string>();

        /// <summary>
        /// Registers a resource assembly: a file name (searched beside the program) or path, and the
        /// namespace of its resources.
        /// </summary>
        public void RegisterAssembly(string dllPath, string dllNameSpace)
        {
            if (_resourcesAssemblyHandlers.Any(h => string.Equals(h._dllPath, dllPath, StringComparison.OrdinalIgnoreCase)
                                                    && string.Equals(h._dllNameSpace, dllNameSpace, StringComparison.Ordinal)))
            {
                return;
            }
            _resourcesAssemblyHandlers.Add(new ResourcesAssemblyHandler(dllPath, dllNameSpace));
        }

        /// <summary>
        /// Makes every resource id starting with <paramref name="alias"/> read as starting with <paramref name="target"/>.
        /// </summary>
        public void SetResourcesAlias(string alias, string target)
        {
            _resourcesAliases[alias] = target;
        }

        /// <summary>
        /// Gets the string of a resource id in the current UI culture, formatted with the arguments if any.
        /// </summary>
        public string GetString(string resourceId, params object[] args)
        {
            return GetStringByLanguage(resourceId, CultureInfo.CurrentUICulture, args);
        }

        /// <summary>
        /// Gets the string of the first of the resource ids that has one (else the first id), formatted with the arguments if any.
        /// </summary>
        public string GetString(string[] resourceIds, params object[] args)
        {
            string resourceId = resourceIds.FirstOrDefault(id => !string.IsNullOrEmpty(id) && FindString(ApplyAlias(id), CultureInfo.CurrentUICulture) != null) ?? resourceIds.FirstOrDefault();
            return GetString(resourceId, args);
        }

        /// <summary>
        /// Gets the string of a resource id in the given culture, formatted with the arguments if any.
        /// </summary>
        public string GetStringByLanguage(string resourceId, CultureInfo culture, params object[] args)
        {
            if (string.IsNullOrEmpty(resourceId))
            {
                return resourceId;
            }
            string value = FindString(ApplyAlias(resourceId), culture ?? CultureInfo.CurrentUICulture) ?? resourceId;
            if (args != null && args.Length > 0)
            {
                value = string.Format(culture ?? CultureInfo.CurrentUICulture, value, args);
            }
            return value;
        }

        /// <summary>
        /// Gets the string of a resource id in the language named (e.g. "fr-FR"), formatted with the arguments if any.
        /// </summary>
        public string GetStringByLanguage(string resourceId, string language, params object[] args)
        {
            CultureInfo culture = string.IsNullOrEmpty(language) ? CultureInfo.CurrentUICulture : CultureInfo.GetCultureInfo(language);
            return GetStringByLanguage(resourceId, culture, args);
        }

        /// <summary>
        /// Gets a resource read as an integer (invariant culture).
        /// </summary>
        public int GetInteger(string resourceId)
        {
            return int.Parse(GetString(resourceId), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets a stream on an embedded resource of a registered assembly, or null when none holds it.
        /// </summary>
        public Stream GetResourceStream(string resourceName)
        {
            foreach (ResourcesAssemblyHandler handler in _resourcesAssemblyHandlers)
            {
                Assembly assembly = handler.Assembly;
                if (assembly == null)
                {
                    continue;
                }
                Stream stream = assembly.GetManifestResourceStream(resourceName)
                                ?? assembly.GetManifestResourceStream(handler._dllNameSpace + "." + resourceName);
                if (stream != null)
                {
                    return stream;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the label of a reference-table row from its resource id, in the application resources.
        /// </summary>
        public static string GetReferenceResourceString(string resourceId)
        {
            return ApplicationResources.Instance.GetString(resourceId);
        }

        private string ApplyAlias(string resourceId)
        {
            foreach (KeyValuePair<string, string> alias in _resourcesAliases)
            {
                if (resourceId.StartsWith(alias.Key, StringComparison.Ordinal))
                {
                    return alias.Value + resourceId.Substring(alias.Key.Length);
                }
            }
            return resourceId;
        }

        private string FindString(string resourceId, CultureInfo culture)
        {
            foreach (ResourcesAssemblyHandler handler in _resourcesAssemblyHandlers)
            {
                foreach (ResourceManager manager in handler.ResourceManagers)
                {
                    string value;
                    try
                    {
                        value = manager.GetString(resourceId, culture);
                    }
                    catch (MissingManifestResourceException)
                    {
                        value = null;
                    }
                    if (value != null)
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A registered resource assembly, loaded on first use.
        /// </summary>
        internal class ResourcesAssemblyHandler
        {
            internal readonly string _dllPath;
            internal readonly string _dllNameSpace;
            private bool _loaded;
            private Assembly _assembly;
            private List<ResourceManager> _resourceManagers;

            internal ResourcesAssemblyHandler(string dllPath, string dllNameSpace)
            {
                _dllPath = dllPath;
                _dllNameSpace = dllNameSpace;
            }

            /// <summary>
            /// The assembly, or null when its file cannot be found or loaded.
            /// </summary>
            internal Assembly Assembly
            {
                get
                {
                    if (!_loaded)
                    {
                        _loaded = true;
                        _assembly = Load(_dllPath);
                    }
                    return _assembly;
                }
            }

            /// <summary>
            /// One resource manager per ".resources" set of the assembly under its namespace.
            /// </summary>
            internal IEnumerable<ResourceManager> ResourceManagers
            {
                get
                {
                    if (_resourceManagers == null)
                    {
                        _resourceManagers = new List<ResourceManager>();
                        if (Assembly != null)
                        {
                            const string suffix = ".resources";
                            foreach (string name in Assembly.GetManifestResourceNames())
                            {
                                if (name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)
                                    && (string.IsNullOrEmpty(_dllNameSpace) || name.StartsWith(_dllNameSpace, StringComparison.Ordinal)))
                                {
                                    _resourceManagers.Add(new ResourceManager(name.Substring(0, name.Length - suffix.Length), Assembly));
                                }
                            }
                        }
                    }
                    return _resourceManagers;
                }
            }

            private static Assembly Load(string dllPath)
            {
                string path = Path.IsPathRooted(dllPath) ? dllPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllPath);
                if (!File.Exists(path))
                {
                    return null;
                }
                try
                {
                    return Assembly.LoadFrom(path);
                }
                catch (BadImageFormatException)
                {
                    return null;
                }
                catch (FileLoadException)
                {
                    return null;
                }
            }
        }
    }
}
