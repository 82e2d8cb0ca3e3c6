namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Classe helper pour les fonctions de droits.
    /// </summary>
    internal static class FunctionHelper
    {
        /// <summary>
        /// Créer une instance de <see cref="Function"/>
        /// </summary>
        /// <param name="id">Identifiant.</param>
        /// <param name="label">Étiquette.</param>
        /// <param name="right">Droit.</param>
        /// <returns>La fonction.</returns>
        internal static Lanlavik.Rights.Function CreateFunction(string id, string label, Lanlavik.Rights.RightType right = Lanlavik.Rights.RightType.None)
        {
            // Only copies the three arguments into a new Function; null or empty values are kept
            // as given.
            return new Lanlavik.Rights.Function() { Id = id, Label = label, RightType = right };
        }
    }
}
