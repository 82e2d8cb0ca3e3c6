#pragma warning disable 1591

/// <summary>
/// Retient la version de l'assemblage.
/// </summary>
internal sealed class ThisAssembly {
    
    /// <summary>
    /// La version de l'assemblage.
    /// </summary>
    internal const string AssemblyVersion = "9.8.12.0";
    
    /// <summary>
    /// La version de fichier de l'assemblage.
    /// </summary>
    internal const string AssemblyFileVersion = "9.8.12.0";
    
    /// <summary>
    /// La version d'information de l'assemblage.
    /// </summary>
    internal const string AssemblyInformationalVersion = "9.8.12.0";
    
    /// <summary>
    /// Private constructor: the class only holds constants and is never instantiated.
    /// </summary>
    private ThisAssembly() {
    }
}
