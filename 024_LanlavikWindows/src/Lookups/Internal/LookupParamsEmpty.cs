namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>
    /// classe utilitaire pour définir une classe de paramètres vide.
    /// </summary>
    public class LookupParamsEmpty {
#pragma warning disable 1591
        /// <summary>
        /// Has no members. Stands for a parameters type that carries no values.
        /// </summary>
        public LookupParamsEmpty() {
        }
#pragma warning restore 1591
    }
}
