namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Entité utilisée pour récupérer le type d'évènement saisi depuis l'IHM et le passer à la bijection
    /// </summary>
    public class SowSheetNewEvent
    {
        /// <summary>
        /// Le type de l'évènement
        /// </summary>
        public BreedingEventKind Kind { get; set; }

        /// <summary>
        /// La nature de l'évènement
        /// </summary>
        public BreedingEventNature Nature { get; set; }
    }
}
