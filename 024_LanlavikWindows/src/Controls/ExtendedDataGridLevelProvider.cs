namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Largeurs liées aux niveaux de groupe d'un <see cref="ExtendedDataGrid"/>.
    /// </summary>
    internal static class ExtendedDataGridLevelProvider
    {
        /// <summary>
        /// Décalage ajouté par niveau de groupe devant la première colonne.
        /// </summary>
        internal const double RowHeaderWidthLevelDelta = 20d;
    }
}
