namespace Lanlavik
{
    /// <summary>
    /// Définit les différents composants Office supportés.
    /// </summary>
    internal enum OfficeComponent
    {
        /// <summary>
        /// Composant Word
        /// </summary>
        Word,

        /// <summary>
        /// Composant Excel
        /// </summary>
        Excel,

        /// <summary>
        /// Composant PowerPoint
        /// </summary>
        PowerPoint,

        /// <summary>
        /// Composant Outlook
        /// </summary>
        Outlook
    }
}
