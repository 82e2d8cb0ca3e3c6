/*
 * Heat event for a sow sheet. The constructor sets kind Heat, nature None and event remarks tagged
 * Heat, and the class adds no fields.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Common.Remarks;

    public class SowSheetBreedingHeat : SowSheetBreedingEvent
    {
        public SowSheetBreedingHeat()
            : base()
        {
            Kind = BreedingEventKind.Heat;
            Nature = BreedingEventNature.None;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Heat };
        }
    }
}
