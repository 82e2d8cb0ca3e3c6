namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Un événement (type et nature) de la liste des événements de sortie.
    /// </summary>
    public class BreedingEventKindNature
    {
        /// <summary>
        /// Identifiant de l'événement dans la liste.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Type de l'événement.
        /// </summary>
        public BreedingEventKind Kind { get; set; }

        /// <summary>
        /// Nature de l'événement.
        /// </summary>
        public BreedingEventNature Nature { get; set; }
    }
}
