/*
 * Removes, in place, the imported remark, piglet mortality and tattooing entries that belong to
 * one breeding event from collections the caller owns. Nothing is returned. Which collections are
 * pruned depends on the event kind: remarks for output, farrowing and weaning; mortality values
 * only for farrowing and weaning; tattooings only for farrowing.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings {
    public static partial class ImportBreedingRule {
        public static void BreedingEventRemarkValueUpdate(Lanlavik.Porc.Core.Breeding.BreedingEventKind eventKind, System.Nullable<System.Guid> breedingEventId, System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventRemarkValue> remarkValues, System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventPigletMortalityValue> pigletMortalityValues, System.Collections.Generic.Dictionary<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingFarmCodeIndex, Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingTattooing> tattooings) {
            // With a null or empty event id, nothing is removed from the two lists, and the
            // tattooing step below is skipped as well.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(breedingEventId)) {
                if (Lanlavik.Data.EnumerableHelper.IsNotNullOrEmpty<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventRemarkValue>(remarkValues) || Lanlavik.Data.EnumerableHelper.IsNotNullOrEmpty<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventPigletMortalityValue>(pigletMortalityValues)) {
                    // Any other event kind leaves both lists untouched, even when they hold
                    // entries for this id.
                    if (eventKind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Output || eventKind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Farrowing || eventKind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Weaning) {
                        if (Lanlavik.Data.EnumerableHelper.IsNotNullOrEmpty<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventRemarkValue>(remarkValues)) {
                            // RemoveAll drops every remark whose event id matches. For example,
                            // three remarks for this id and two for another leave just the two.
                            remarkValues.RemoveAll(new System.Predicate<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventRemarkValue>((Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventRemarkValue item) => {
                                return Lanlavik.GuidHelper.IsEqual(item.BreedingEventId, breedingEventId);
                            } ));
                        }
                        if (Lanlavik.Data.EnumerableHelper.IsNotNullOrEmpty<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventPigletMortalityValue>(pigletMortalityValues)) {
                            // An output event keeps its mortality values, since only farrowing and
                            // weaning remove them.
                            if (eventKind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Farrowing || eventKind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Weaning) {
                                pigletMortalityValues.RemoveAll(new System.Predicate<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventPigletMortalityValue>((Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingEventPigletMortalityValue item) => {
                                    return Lanlavik.GuidHelper.IsEqual(item.BreedingEventId, breedingEventId);
                                } ));
                            }
                        }
                    }
                }
            }
            // Tattooings are pruned only for farrowing, and an empty dictionary skips the loop.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(breedingEventId) && eventKind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Farrowing && tattooings.Count > 0) {
                Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingFarmCodeIndex farmCodeIndex;
                farmCodeIndex = default(Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingFarmCodeIndex);
                // Looping over a ToList copy lets entries be removed from the dictionary inside
                // the loop without breaking the enumeration.
                foreach (Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingTattooing tattooing in System.Linq.Enumerable.ToList<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingTattooing>(tattooings.Values)) {
                    if (Lanlavik.GuidHelper.IsEqual(tattooing.BreedingEventId, breedingEventId)) {
                        // The key is rebuilt from the tattooing's farm id and tattooing number.
                        // Removal only takes effect when the entry was stored under that same
                        // pair; otherwise Remove returns false and the dictionary is unchanged.
                        farmCodeIndex = new Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingFarmCodeIndex(){FarmId = tattooing.FarmId, Code = tattooing.TattooingNo};
                        tattooings.Remove(farmCodeIndex);
                    }
                }
            }
        }
    }
}
