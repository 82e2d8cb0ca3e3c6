/*
 * Holds one fixed operating-system target as a triple of platform id, major and minor version,
 * which MessageFrameworkInfos writes as, and rebuilds from, the OS elements of its ListOS. Three
 * static methods translate between PlatformSystem values, these triples and display labels.
 * GetPlatformInfo and GetPlatformSystem are inverses for each system named in their switches: for
 * example, Win98 gives (1, 4, 10), and (1, 4, 10) gives back Win98. Any other enum value becomes
 * (0, 0, 0), which maps back to Unknown.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Web.Data.RalsaVio
{
    /// <summary>
    /// Décrit une platform du moteur RalsaVio.
    /// </summary>
    public class Platform
    {

        #region Fields

        // Générés par windows.
        private const int VER_PLATFORM_WIN32_WINDOWS = 1;
        /// <summary>
        /// GetPlatformSystem compares stored ids against these two values: 1 selects the family
        /// checked only with major 4, and 2 selects the family with majors 4 to 6. Changing either
        /// value would stop triples already written to XML from mapping back to a system.
        /// </summary>
        private const int VER_PLATFORM_WIN32_NT = 2;

        /// <summary>
        /// Platform.
        /// </summary>
        private readonly int _win32Platform;

        /// <summary>
        /// Mineure.
        /// </summary>
        private readonly int _win32MinorVersion;

        /// <summary>
        /// Majeure.
        /// </summary>
        private readonly int _win32MajorVersion;
        #endregion

        #region Accesseurs & mutateurs
        /// <summary>
        /// Obtient la win32 platform.
        /// </summary>
        public int Win32Platform
        {
            // There are only getters over readonly fields, so a Platform never changes after
            // construction. To alter a target, callers replace the instance in the list.
            get { return this._win32Platform; }
        }

        /// <summary>
        /// Obtient ou définit la win32 minor version.
        /// </summary>
        public int Win32MinorVersion
        {
            get { return this._win32MinorVersion; }
        }

        /// <summary>
        /// Obtient ou définit la win32 major version.
        /// </summary>
        public int Win32MajorVersion
        {
            get { return this._win32MajorVersion; }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur de la classe <see cref="Platform"/> .
        /// </summary>
        /// <param name="win32Platform">Win32 platform.</param>
        /// <param name="win32MajorVersion">Version majeure</param>
        /// <param name="win32MinorVersion">Version mineure</param>
        public Platform(int win32Platform, int win32MajorVersion, int win32MinorVersion)
        {
            // The parameter order is platform, major, minor, even though minor is assigned first.
            // MessageFrameworkInfos.LoadWithXml passes the Win32MajorVersion attribute second and
            // Win32MinorVersion third to match this order.
            this._win32Platform = win32Platform;
            this._win32MinorVersion = win32MinorVersion;
            this._win32MajorVersion = win32MajorVersion;
        }


        #endregion

        #region Méthodes Statiques
        /// <summary>
        /// Obtient le nom système plate forme.
        /// </summary>
        /// <param name="os">O.s.</param>
        /// <returns></returns>
        public static string GetPlatformSystemName(PlatformSystem os)
        {
            // This gives a display label only. Unknown and any value not listed fall to the
            // default label, so no exception is thrown for an unexpected enum value.
            switch (os)
            {
                case PlatformSystem.Win95:
                    return "Win 95";

                case PlatformSystem.Win98:
                    return "Win 98";

                case PlatformSystem.WinMe:
                    return "Win Me";

                case PlatformSystem.WinNT:
                    return "Win NT";

                case PlatformSystem.Win2000:
                    return "Win 2000";

                case PlatformSystem.WinXP:
                    return "Win XP";

                case PlatformSystem.Win2003:
                    return "Win Serveur 2003 / Win XP 64 bits";

                case PlatformSystem.WinVista:
                    return "Win Vista / Win Serveur 2008";

                case PlatformSystem.WinSeven:
                    return "Win Seven";

                case PlatformSystem.Win8:
                    return "Win 8";

                default:
                    return "Pas de filtre";
            }
        }

        /// <summary>
        /// Obtient les informations de plate forme.
        /// </summary>
        /// <param name="os">O.s.</param>
        /// <returns></returns>
        public static Platform GetPlatformInfo(PlatformSystem os)
        {
            // The default (0, 0, 0) matches neither platform id, so GetPlatformSystem turns it
            // into Unknown.
            switch (os)
            {
                case PlatformSystem.Win95:
                    return new Platform(VER_PLATFORM_WIN32_WINDOWS, 4, 0);

                case PlatformSystem.Win98:
                    return new Platform(VER_PLATFORM_WIN32_WINDOWS, 4, 10);

                case PlatformSystem.WinMe:
                    return new Platform(VER_PLATFORM_WIN32_WINDOWS, 4, 90);

                case PlatformSystem.WinNT:
                    return new Platform(VER_PLATFORM_WIN32_NT, 4, 0);

                case PlatformSystem.Win2000:
                    return new Platform(VER_PLATFORM_WIN32_NT, 5, 0);

                case PlatformSystem.WinXP:
                    return new Platform(VER_PLATFORM_WIN32_NT, 5, 1);

                case PlatformSystem.Win2003:
                    return new Platform(VER_PLATFORM_WIN32_NT, 5, 2);

                case PlatformSystem.WinVista:
                    return new Platform(VER_PLATFORM_WIN32_NT, 6, 0);

                case PlatformSystem.WinSeven:
                    return new Platform(VER_PLATFORM_WIN32_NT, 6, 1);

                case PlatformSystem.Win8:
                    return new Platform(VER_PLATFORM_WIN32_NT, 6, 2);

                default:
                    return new Platform(0, 0, 0);
            }
        }

        /// <summary>
        /// Obtient le nom système plate forme.
        /// </summary>
        /// <param name="platform">Platform.</param>
        /// <returns></returns>
        public static PlatformSystem GetPlatformSystem(Platform platform)
        {
            // A null argument throws NullReferenceException here, because the property is read
            // before any check. For id 1, only major 4 with minor 0, 10 or 90 is recognised. For
            // example, (1, 4, 10) gives Win98, while (1, 5, 0) falls through to Unknown.
            if (platform.Win32Platform == Platform.VER_PLATFORM_WIN32_WINDOWS && platform.Win32MajorVersion == 4)
            {
                switch (platform.Win32MinorVersion)
                {
                    case 0:
                        return PlatformSystem.Win95;

                    case 10:
                        return PlatformSystem.Win98;

                    case 90:
                        return PlatformSystem.WinMe;

                    default:
                        break;
                }
            }
            else if (platform.Win32Platform == Platform.VER_PLATFORM_WIN32_NT)
            {
                // The two major-6 cases with a nonzero minor are tested before the minor-0 branch.
                // The triple (2, 6, 0) therefore reaches the switch below and yields WinVista,
                // while (2, 6, 2) returns Win8 here.
                if (platform.Win32MajorVersion == 6 && platform.Win32MinorVersion == 2)
                    return PlatformSystem.Win8;

                if (platform.Win32MajorVersion == 6 && platform.Win32MinorVersion == 1)
                    return PlatformSystem.WinSeven;

                // With minor 0, the major version alone decides the result: (2, 5, 0) gives
                // Win2000. A nonzero minor is only examined further for major 5, so (2, 6, 3)
                // gives Unknown.
                if (platform.Win32MinorVersion == 0)
                {
                    switch (platform.Win32MajorVersion)
                    {
                        case 4:
                            return PlatformSystem.WinNT;

                        case 5:
                            return PlatformSystem.Win2000;

                        case 6:
                            return PlatformSystem.WinVista;

                        default:
                            break;
                    }
                }
                else if (platform.Win32MajorVersion == 5)
                {
                    switch (platform.Win32MinorVersion)
                    {
                        case 1:
                            return PlatformSystem.WinXP;

                        case 2:
                            return PlatformSystem.Win2003;

                        default:
                            break;
                    }
                }
            }
            // Every unmatched triple ends here, including an unknown platform id and a known id
            // with an unlisted version.
            return PlatformSystem.Unknown;
        }
        #endregion
    }
}
