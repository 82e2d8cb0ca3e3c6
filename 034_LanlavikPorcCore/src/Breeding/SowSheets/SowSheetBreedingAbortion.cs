/*
 * Abortion event for a sow sheet. The constructor fixes its kind, sets nature None and preloads
 * event remarks tagged Abortion. Runt adds an optional count.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Common.Remarks;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingAbortion : SowSheetBreedingEvent
    {
        [DataMember]
        public int? Runt { get; set; }

        public SowSheetBreedingAbortion()
        {
            Kind = BreedingEventKind.Abortion;
            Nature = BreedingEventNature.None;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Abortion };
        }
    }
}
