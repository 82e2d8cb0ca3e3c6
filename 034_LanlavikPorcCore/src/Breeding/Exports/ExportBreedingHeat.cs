/*
 * Heat event for export; it adds no fields and only presets Kind to Heat and Nature to None.
 */
namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Chaleur
    /// </summary>
    public class ExportBreedingHeat : ExportBreedingEvent
    {
        public ExportBreedingHeat()
        {
            this.Kind = BreedingEventKind.Heat;
            this.Nature = BreedingEventNature.None;
        }
    }
}
