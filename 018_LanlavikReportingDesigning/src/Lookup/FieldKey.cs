namespace Lanlavik.Reporting.Designing.Lookup
{
    /// <summary>
    /// Clé d'un champ
    /// </summary>
    public class FieldKey
    {
        #region Property

        /// <summary>
        /// Nom du champ
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nom de l'itération contenant le champ
        /// </summary>
        public string IterationName { get; set; }
        #endregion
    }
}
