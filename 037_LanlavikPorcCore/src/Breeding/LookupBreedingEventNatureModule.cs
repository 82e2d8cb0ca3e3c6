/*
 * Builds the list of natures a lookup offers, chosen by the event kind held in the parameters'
 * entity. Kinds whose nature is optional add None at the front unless WithoutNoneValue is set.
 * Every call returns a new list.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
namespace Lanlavik.Porc.Core.Breeding
{
    public class LookupBreedingEventNatureModule : EnumLookupModule<LookupBreedingEventNatureModule, BreedingEventNature, BreedingEventNatureParams>
    {
        protected override IEnumerable<BreedingEventNature> LoadValues()
        {
            List<BreedingEventNature> list = new List<BreedingEventNature>();

            // Params.Entity is dereferenced with no null check, so a lookup must be given an
            // entity before its values are loaded.
            switch (Params.Entity.Kind)
            {
                // Culling and PigletMortality never offer None, whatever WithoutNoneValue holds.
                case BreedingEventKind.Culling:
                    list.Add(BreedingEventNature.CullingVoluntary);
                    list.Add(BreedingEventNature.CullingInvoluntary);
                    break;
                case BreedingEventKind.PregnancyEjection:
                    // For example, PregnancyEjection with WithoutNoneValue false gives None, Sub,
                    // Carnivore and Farm, and with it true gives only the last three.
                    if (!Params.Entity.WithoutNoneValue)
                    {
                        list.Add(BreedingEventNature.None);
                    }
                    list.Add(BreedingEventNature.PregnancyEjectionSub);
                    list.Add(BreedingEventNature.PregnancyEjectionCarnivore);
                    list.Add(BreedingEventNature.PregnancyEjectionFarm);
                    break;
                case BreedingEventKind.PigletMortality:
                    list.Add(BreedingEventNature.DeadBornPiglet);
                    list.Add(BreedingEventNature.DeadPiglet);
                    list.Add(BreedingEventNature.MissingPiglet);
                    break;
                case BreedingEventKind.Parturition: 
                    // For Parturition, WithoutNoneValue true leaves just ParturitionNatural and
                    // ParturitionCaesarean.
                    if (!Params.Entity.WithoutNoneValue)
                    {
                        list.Add(BreedingEventNature.None);
                    }
                    list.Add(BreedingEventNature.ParturitionNatural);
                    list.Add(BreedingEventNature.ParturitionCaesarean);
                    break; 
                case BreedingEventKind.Entry: 
                    if (!Params.Entity.WithoutNoneValue)
                    {
                        list.Add(BreedingEventNature.None);
                    }
                    list.Add(BreedingEventNature.EntryFarm);
                    list.Add(BreedingEventNature.EntryPostWeaning);
                    break; 
                // Any other kind gets None as its only choice, even when WithoutNoneValue is true.
                default:
                    list.Add(BreedingEventNature.None);
                    break;
            }
            return list;
        }
    }
}
