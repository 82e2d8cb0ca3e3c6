/*
 * One line of a career integrity report: identifies the animal by breeder, production unit and
 * several numbers, then gives the event kind and date, the title group, the problem label and
 * flags for error and culled status.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    public class UICareerIntegrityReport
    {
        public Guid BreederId { get; set; }
        public string AdditionalNo { get; set; }
        public Guid ProductionUnitId { get; set; }
        public string RegisterNo { get; set; }
        public string EarTagNo { get; set; }
        public int? Parity { get; set; }
        
        public BreedingEventKind EventKind { get; set; }
        public DateTime EventDate { get; set; }
        public CareerIntegrityTitle TitleGroup { get; set; }
        public string IntegrityProblemLabel { get; set; }
        public bool IsIntegrityError { get; set; }
        public bool IsCulled { get; set; }
    }
}
