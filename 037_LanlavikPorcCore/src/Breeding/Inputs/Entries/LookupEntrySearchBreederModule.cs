/*
 * Lists the breeders already held on Params.UpdatingEntity instead of loading them, newest birth
 * date first, and resolves a key against that same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    public class LookupEntrySearchBreederModule : UICustomLookupModule<LookupEntrySearchBreederModule, EntrySearchBreeder, EntrySearchBreederView, Guid, EntrySearchBreederParams>
    {
        protected override EntrySearchBreeder KeyToEntity(Guid key)
        {
            // Returns null when no held breeder has the key.
            return Params.UpdatingEntity.EntrySearchBreeders.FirstOrDefault(breeder => breeder.Id.IsEqual(key));
        }

        protected override IEnumerable<EntrySearchBreeder> LoadEntities()
        {
            // Sorted descending, so a breeder born later is listed above one born earlier.
            return Params.UpdatingEntity.EntrySearchBreeders.OrderByDescending(item => item.BirthDate);
        }
    }
}
