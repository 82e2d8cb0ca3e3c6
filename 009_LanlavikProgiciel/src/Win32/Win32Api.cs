using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Win32
{
    /// <summary>
    /// Mthode retournant un identifiant client propre a partir d'un nom d'application
    /// </summary>
    /// <param name="radical">Radical de l'application cliente</param>
    public delegate IntPtr GetIdClient(
        [MarshalAs(UnmanagedType.LPStr)]string radical);

    /// <summary>
    /// Mthode retournant le millsime associ a un progiciel
    /// </summary>
    /// <param name="masterFilePath">Chemin d'accs au fichier de licence</param>
    /// <param name="millesime">Millsime associ au progiciel</param>
    public delegate int GetMillesime(
        [MarshalAs(UnmanagedType.LPStr)]string masterFilePath,
        out int millesime);

    /// <summary>
    /// Mthode retournant la version associe au millsime d'un progiciel
    /// </summary>
    /// <param name="masterFilePath">Chemin d'accs au fichier de licence</param>
    /// <param name="millesimeVersion">Version du millsime du progiciel</param>
    public delegate int GetMillesimeVersion(
        [MarshalAs(UnmanagedType.LPStr)]string masterFilePath,
        out int millesimeVersion);

    /// <summary>
    /// Mthode retournant le Code utilisateur
    /// </summary>
    /// <param name="licenseFilePath">Chemin d'accs au fichier de licence</param>
    public delegate IntPtr GetUserCode(
        [MarshalAs(UnmanagedType.LPStr)]string licenseFilePath);

    /// <summary>
    /// Mthode retournant le nom de l'utilisateur associ aux donnes de licence
    /// </summary>
    /// <param name="licenseFilePath">Chemin d'accs au fichier de licence</param>
    /// <param name="radical">Radical de l'application cliente</param>
    public delegate IntPtr GetUserName(
        [MarshalAs(UnmanagedType.LPStr)]string licenseFilePath,
        [MarshalAs(UnmanagedType.LPStr)]string radical);
}
