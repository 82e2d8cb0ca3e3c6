namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;

    public static partial class ImportBreedingRule {
        /// <summary>
        /// Clears the import data tied to one breeding event so a re-import can replace it. Nothing
        /// is touched when breedingEventId is null or empty. The lists and dictionary are changed
        /// in place, and tattooings must not be null when the event is a farrowing with an id.
        /// </summary>
        public static void BreedingEventRemarkValueUpdate(BreedingEventKind eventKind, Guid? breedingEventId, List<ImportBreedingEventRemarkValue> remarkValues, List<ImportBreedingEventPigletMortalityValue> pigletMortalityValues, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing> tattooings) {
            if (!GuidHelper.IsNullOrEmpty(breedingEventId)) {
                if (EnumerableHelper.IsNotNullOrEmpty<ImportBreedingEventRemarkValue>(remarkValues) || EnumerableHelper.IsNotNullOrEmpty<ImportBreedingEventPigletMortalityValue>(pigletMortalityValues)) {
                    // Remarks are cleared for exit, farrowing and weaning. Other event kinds keep
                    // all their values.
                    if (eventKind == BreedingEventKind.Output || eventKind == BreedingEventKind.Farrowing || eventKind == BreedingEventKind.Weaning) {
                        if (EnumerableHelper.IsNotNullOrEmpty<ImportBreedingEventRemarkValue>(remarkValues)) {
                            remarkValues.RemoveAll(item => {
                                return GuidHelper.IsEqual(item.BreedingEventId, breedingEventId);
                            });
                        }
                        if (EnumerableHelper.IsNotNullOrEmpty<ImportBreedingEventPigletMortalityValue>(pigletMortalityValues)) {
                            // Piglet mortality values exist only for farrowing and weaning, so an
                            // exit event leaves them alone.
                            if (eventKind == BreedingEventKind.Farrowing || eventKind == BreedingEventKind.Weaning) {
                                pigletMortalityValues.RemoveAll(item => {
                                    return GuidHelper.IsEqual(item.BreedingEventId, breedingEventId);
                                });
                            }
                        }
                    }
                }
            }
            // This runs even when both value lists are empty, because tattoo numbers are cleared
            // independently of remarks and mortality.
            if (!GuidHelper.IsNullOrEmpty(breedingEventId) && eventKind == BreedingEventKind.Farrowing && tattooings.Count > 0) {
                ImportBreedingFarmCodeIndex farmCodeIndex;
                farmCodeIndex = default(ImportBreedingFarmCodeIndex);
                // The values are copied to a list first, since removing from the dictionary while
                // enumerating it directly would throw.
                foreach (ImportBreedingTattooing tattooing in tattooings.Values.ToList()) {
                    if (GuidHelper.IsEqual(tattooing.BreedingEventId, breedingEventId)) {
                        // The key is rebuilt from the tattooing's own farm and number. This finds
                        // the entry only if it was stored under that same pair.
                        farmCodeIndex = new ImportBreedingFarmCodeIndex(){FarmId = tattooing.FarmId, Code = tattooing.TattooingNo};
                        tattooings.Remove(farmCodeIndex);
                    }
                }
            }
        }
    }
}
