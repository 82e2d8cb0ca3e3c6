using System;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Erreur de construction ou de lecture d'un package de sauvegarde.
    /// </summary>
    public class PackageException
    {
    }
}
