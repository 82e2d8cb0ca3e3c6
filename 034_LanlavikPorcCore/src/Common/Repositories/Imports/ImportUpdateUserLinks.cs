namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System.Collections.Generic;

    /// <summary>
    /// Représentation d'une mise à jour de liens pour un dépôt import.
    /// </summary>
    /// <remarks>
    /// Chaque dépôt impacté pouvant avoir des liens différents, chaque liste sera personnalisée. 
    /// Utile dans un contexte d'import / export de dépôt, notamment pour le partage de matériel.
    /// Les listes permettent de distinguer le retrait de liens avant de les affecter.
    /// </remarks>
    public class ImportUpdateUserLinks
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ImportUpdateUserLinks"/>.
        /// </summary>
        public ImportUpdateUserLinks()
        {
            // Both lists start empty so a caller can add links straight away without null checks.
            // An empty list means there is nothing to remove or add.
            ToDeleteLinks = new List<ImportRepositoryConceptLink>();
            // This list is kept apart from ToDeleteLinks, so one link may appear in both: once to
            // be removed and once to be assigned again.
            ToAddLinks = new List<ImportRepositoryConceptLink>();
        }

        /// <summary>
        /// Obtient ou définit la liste des liens devant être supprimés.
        /// </summary>
        /// <value>Un objet <see cref="List{ImportRepositoryConceptLink}"/> représentant la liste des liens devant être supprimés.</value>
        public List<ImportRepositoryConceptLink> ToDeleteLinks { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des liens devant être ajoutés.
        /// </summary>
        /// <value>Un objet <see cref="List{ImportRepositoryConceptLink}"/> représentant la liste des liens devant être ajoutés.</value>
        public List<ImportRepositoryConceptLink> ToAddLinks { get; set; }
    }
}
