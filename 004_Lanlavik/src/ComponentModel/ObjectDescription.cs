namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Représente la description d'un objet.
    /// </summary>
    /// <typeparam name="TObject">Le type de l'objet.</typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public sealed class ObjectDescription<TObject> : Internal.ObjectDescriptionBase<TObject> where TObject : class, new()
    {
        #region Construction

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ObjectDescription&lt;T&gt;"/>
        /// </summary>
        /// <param name="scope">La portée de l'objet.</param>
        public ObjectDescription(ObjectScope scope) : base(scope)
        {
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Crée une nouvelle instance de <typeparamref name="TObject"/>
        /// </summary>
        /// <returns>Une nouvelle instance de <typeparamref name="TObject"/></returns>
        protected override TObject CreateInstance()
        {
            // This calls the parameterless constructor that the new() constraint guarantees. Every
            // call yields a fresh object, so any sharing comes from the context repositories.
            return new TObject();
        }

        #endregion
    }
}
