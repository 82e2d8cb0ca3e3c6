namespace Microsoft.CodeAnalysis
{
    using System;

    // This is a list of common shared items embedded within multiple assemblies.
    // The file should be checked in such that it is not auto-generated and not subject to strict analysis rules.

    #region EmbeddedAttribute
    /// <summary>
    /// Used by the compiler to mark embedded types
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute { }
    #endregion
}//Microsoft.CodeAnalysis

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Used by the compiler to mark "in" parameters as read-only references.
    /// </summary>
    internal sealed class IsReadOnlyAttribute : Attribute
    {
    }
}//System.Runtime.CompilerServices
