namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Règle de bijection
    /// Le type BreedingEventKind et le type BreedingEventNature doivent être cohérents (certaines associations ne sont pas valides)
    /// </summary>
    public struct CareerIntegrityBreedingEventRule
    {
        /// <summary>
        /// Le type de p.m physiologique
        /// </summary>
        public PhysiologicalHerd PhysiologicalHerd { get; set; }

        /// <summary>
        /// Le BreedingEventKind en entrée
        /// </summary>
        public BreedingEventKind EventKind { get; set; }

        /// <summary>
        /// Le BreedingEventNature en entrée
        /// </summary>
        public BreedingEventNature EventNature { get; set; }

        /// <summary>
        /// Le prochain BreedingEventKind
        /// </summary>
        public BreedingEventKind NextEventKind { get; set; }

        /// <summary>
        /// Le prochain BreedingEventNature
        /// </summary>
        public BreedingEventNature NextEventNature { get; set; }

        /// <summary>
        /// Le prochain type de p.m physiologique
        /// </summary>
        public PhysiologicalHerd NextPhysiologicalHerd { get; set; }

        /// <summary>
        /// Egalité
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The type check also rejects a boxed value of any other struct, so comparing with an
            // unrelated rule type yields false instead of throwing on the cast.
            if (obj == null || !(obj is CareerIntegrityBreedingEventRule))
            {
                return false;
            }

            var breedingEventRule = (CareerIntegrityBreedingEventRule)obj;
            // NextPhysiologicalHerd is not compared. Two rules that differ only in the herd they
            // lead to count as equal, which matters when rules are stored as keys or deduplicated.
            return breedingEventRule.PhysiologicalHerd == this.PhysiologicalHerd && breedingEventRule.EventKind == EventKind && breedingEventRule.EventNature == EventNature && breedingEventRule.NextEventKind == NextEventKind && breedingEventRule.NextEventNature == NextEventNature;
        }

        /// <summary>
        /// Hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash leaves out NextPhysiologicalHerd, matching Equals. XOR cancels identical
            // values: if EventKind and NextEventKind hold the same enum value, they contribute
            // nothing together, so such rules differ only through the other fields.
            return this.PhysiologicalHerd.GetHashCode() ^ EventKind.GetHashCode() ^ EventNature.GetHashCode() ^ NextEventKind.GetHashCode() ^ NextEventNature.GetHashCode();
        }
    }
}
