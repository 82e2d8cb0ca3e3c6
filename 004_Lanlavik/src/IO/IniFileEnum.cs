using System;

namespace Lanlavik.IO
{
    /// <summary>
    /// Définit le type de lecture d'un fichier Ini
    /// </summary>
    public enum IniFileType
    {
        /// <summary>
        /// Format de fichier Ini standard : Clé = Valeur
        /// </summary>
        Standard,
        /// <summary>
        /// Format de fichier Ini Python : Clé : Valeur
        /// </summary>
        PythonStyle,
        /// <summary>
        /// Format de fichier Ini Samba : Clé valeur
        /// </summary>
        SambaStyle,
        /// <summary>
        /// Format de fichier Ini Mysql
        /// </summary>
        MysqlStyle,
        /// <summary>
        /// Format de fichier Ini Type Windows : typethe_ini_file = rien
        /// </summary>
        WindowsStyle,
        /// <summary>
        /// Format de fichier Ini ModeleSetup
        /// </summary>
        SetupModeleStyle,
        /// <summary>
        /// Format de fichier Ini écrit par le setup : Clé = Valeur
        /// </summary>
        FileWriter,
    }

    /// <summary>
    /// Définit le type du dernier élément lu
    /// </summary>
    public enum IniType
    {
        /// <summary>
        /// Section
        /// </summary>
        Section,
        /// <summary>
        /// Clé
        /// </summary>
        Key,
        /// <summary>
        /// Vide
        /// </summary>
        Empty,
    }

    /// <summary>
    /// Closed is 0, so default(IniReadState) is Closed, not Initial.
    /// </summary>
    public enum IniReadState
    {
        Closed,
        EndOfFile,
        Error,
        Initial,
        Interactive,
    }
    
    /// <summary>
    /// Start is 0, so default(IniWriteState) is Start. The members are implicitly numbered, so
    /// reordering changes the stored values.
    /// </summary>
    public enum IniWriteState
    {
        Start,
        BeforeFirstSection,
        Section,
        Closed,
    }
}
