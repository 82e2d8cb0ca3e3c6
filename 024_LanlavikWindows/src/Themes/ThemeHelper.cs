using System;
using System.Collections.Generic;
using System.Windows;

using Lanlavik.Data;

namespace Lanlavik.Windows.Themes
{
    /// <summary>
    /// The theme of the application: the assemblies carrying theme resources, the theme loaded from
    /// them into the application's resources, and the lookup of a theme resource.
    /// </summary>
    public static class ThemeHelper
    {
        private static readonly List<string> _assemblies = new List<string>();
        private static readonly List<ResourceDictionary> _loadedDictionaries = new List<ResourceDictionary>();
        private static ResourceDictionary _designThemeDictionary;
        private static ResourceDictionary _commonDictionary;
        private static ThemeIds? _theme;

        /// <summary>
        /// Whether one theme or a set of themes stays resident.
        /// </summary>
        public static ThemeMode ThemeMode { get; set; }

        /// <summary>
        /// The theme used when none was chosen or the one named is unknown.
        /// </summary>
        public static ThemeIds DefaultTheme { get; set; }

        /// <summary>
        /// The current theme (the default one until another is set or loaded).
        /// </summary>
        public static ThemeIds Theme
        {
            get { return _theme ?? DefaultTheme; }
            set { _theme = value; }
        }

        /// <summary>
        /// Whether the current theme is one of the Essential themes.
        /// </summary>
        public static bool IsThemeEssential
        {
            get { return Theme == ThemeIds.Essential || Theme == ThemeIds.Essential201803; }
        }

        /// <summary>
        /// The resources of the current theme, merged into the controls shown by the designer (no application there).
        /// </summary>
        public static ResourceDictionary DesignThemeDictionary
        {
            get
            {
                if (_designThemeDictionary == null)
                {
                    _designThemeDictionary = new ResourceDictionary();
                    foreach (ResourceDictionary dictionary in LoadDictionaries(Theme))
                    {
                        _designThemeDictionary.MergedDictionaries.Add(dictionary);
                    }
                }
                return _designThemeDictionary;
            }
        }

        /// <summary>
        /// Registers an assembly carrying theme resources (by its name); registering it again does nothing.
        /// </summary>
        public static void RegisterAssembly(string assemblyName)
        {
            if (string.IsNullOrEmpty(assemblyName))
                throw new ArgumentNullException("assemblyName");
            lock (_assemblies)
            {
                if (!_assemblies.Contains(assemblyName))
                    _assemblies.Add(assemblyName);
            }
        }

        /// <summary>
        /// The theme stored as <paramref name="value"/> (its data value, e.g. "blue"), or the default theme.
        /// </summary>
        public static ThemeIds StringToTheme(string value)
        {
            ThemeIds theme;
            return EnumHelper.Parse(value, out theme) ? theme : DefaultTheme;
        }

        /// <summary>
        /// Puts the resources of <paramref name="theme"/> in place of the current theme's in the application's resources.
        /// </summary>
        public static void Load(ThemeIds theme)
        {
            Application application = Application.Current;
            if (application != null)
            {
                foreach (ResourceDictionary dictionary in _loadedDictionaries)
                {
                    application.Resources.MergedDictionaries.Remove(dictionary);
                }
                _loadedDictionaries.Clear();
                foreach (ResourceDictionary dictionary in LoadDictionaries(theme))
                {
                    application.Resources.MergedDictionaries.Add(dictionary);
                    _loadedDictionaries.Add(dictionary);
                }
            }
            _designThemeDictionary = null;
            Theme = theme;
        }

        /// <summary>
        /// The resource of <paramref name="resourceKey"/> in the application's resources (the designer's theme
        /// resources when there is no application), else in the library's own resources whatever the theme
        /// (Themes/Common.xaml: the layouts and values that its controls look up by name), or null.
        /// </summary>
        public static object FindResource(object resourceKey)
        {
            Application application = Application.Current;
            object resource = application != null ? application.TryFindResource(resourceKey)
                : DesignThemeDictionary.Contains(resourceKey) ? DesignThemeDictionary[resourceKey] : null;
            return resource ?? CommonDictionary[resourceKey];
        }

        /// <summary>
        /// The library's Themes/Common.xaml, loaded on first use.
        /// </summary>
        private static ResourceDictionary CommonDictionary
        {
            get
            {
                return _commonDictionary ?? (_commonDictionary = LoadLibraryDictionary("Common"));
            }
        }

        /// <summary>
        /// The library's Themes/{name}.xaml.
        /// </summary>
        private static ResourceDictionary LoadLibraryDictionary(string name)
        {
            return (ResourceDictionary)Application.LoadComponent(new Uri(string.Format("/{0};component/Themes/{1}.xaml",
                typeof(ThemeHelper).Assembly.GetName().Name, name), UriKind.Relative));
        }

        /// <summary>
        /// The default styles of the library's controls and the resources that its code looks up by name (its
        /// Themes/Generic.xaml and Themes/Common.xaml, whatever the theme), then the theme dictionary of
        /// <paramref name="theme"/> of each registered assembly that has one (Themes/{theme}.xaml); an assembly that is
        /// missing or has none is passed over.
        /// </summary>
        private static List<ResourceDictionary> LoadDictionaries(ThemeIds theme)
        {
            var dictionaries = new List<ResourceDictionary> { LoadLibraryDictionary("Generic"), LoadLibraryDictionary("Common") };
            string[] assemblies;
            lock (_assemblies)
            {
                assemblies = _assemblies.ToArray();
            }
            foreach (string assembly in assemblies)
            {
                var source = new Uri(string.Format("/{0};component/Themes/{1}.xaml", assembly, theme), UriKind.Relative);
                try
                {
                    var dictionary = Application.LoadComponent(source) as ResourceDictionary;
                    if (dictionary != null)
                        dictionaries.Add(dictionary);
                }
                catch (System.IO.IOException)
                {
                }
            }
            return dictionaries;
        }
    }
}
