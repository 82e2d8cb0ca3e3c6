/*
 * Lookup module for piglet mortality entries, backed by PigletMortalityDataProvider. It resolves a
 * key to one entity, lists entities for the lookup, shows an entity by its Name, and maps typed
 * text back to an existing entry. Each load passes its result through CheckBusinessResult before
 * reading the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Lookup")]
  internal class LookupPigletMortalityModule : UICustomLookupModule<LookupPigletMortalityModule, PigletMortality, Guid, PigletMortalityParams>
  {
    protected override PigletMortality KeyToEntity(Guid key)
    {
      var result = InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).LoadPigletMortality(key);
      CheckBusinessResult(result);
      return result.Value;
    }

    protected override IEnumerable<PigletMortality> LoadEntities()
    {
      var result = InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).LoadPigletMortalities();
      CheckBusinessResult(result);
      // A failed load or a null value yields an empty sequence instead of null.
      if (!result.IsSuccess || result.Value == null)
        return Enumerable.Empty<PigletMortality>();

      // When Params.Entity.OnlyVisible is false, every entry is returned. When it is true, only
      // entries with Visible set are returned.
      return result.Value.Where(pigletMortality => !Params.Entity.OnlyVisible || pigletMortality.Visible);
    }

    protected override String ViewToText(EntityViewBase<PigletMortality> view)
    {
      // A null view is rejected with ArgumentNullException, since Name is read through
      // view.Entity.
      if (view == null)
        throw new ArgumentNullException("view");

      return view.Entity.Name;
    }

    protected override PigletMortality UnknownValueToNewEntity(String text)
    {
      PigletMortality entity = null;
      var result = InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).LoadPigletMortalities();
      CheckBusinessResult(result);
      if (result.IsSuccess)
        entity = result.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.Code, text));

      return entity;
    }
  }
}
