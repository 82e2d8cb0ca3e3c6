namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Export description d'un évenement
    /// </summary>
    public class ExportBreedingEventDescription
    {
        /// <summary>
        /// Kind and Nature pair identifying a type of event, as used in the exclusion list of the
        /// load parameter.
        /// </summary>
        public BreedingEventKind Kind { get; set; }

        public BreedingEventNature Nature { get; set; }
    }
}
