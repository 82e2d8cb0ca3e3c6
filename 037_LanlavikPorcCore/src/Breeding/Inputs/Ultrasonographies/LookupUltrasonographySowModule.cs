/*
 * Lookup of sows in the current production unit, searched by filter criteria and shown and typed
 * by register number.
 */
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonography;
using System;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
  public class LookupUltrasonographySowModule : UICustomLookupModule<LookupUltrasonographySowModule, UltrasonographySow, UltrasonographySowView, Guid, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty>
  {
    protected override UltrasonographySow KeyToEntity(Guid key)
    {
      return InstanceFor(UltrasonographySowDataProvider.Description).LoadSow(key);
    }

    protected override System.Collections.Generic.IEnumerable<UltrasonographySow> LoadEntities()
    {
      // Without filter parameters, no query runs and the lookup shows an empty list.
      if (FilterParams == null)
        return new System.Collections.Generic.List<UltrasonographySow>();

      // CountMax.Value caps the number of rows and must be set. Failures are reported through
      // CheckBusinessResult before Value is returned.
      var result = InstanceFor(UltrasonographySowDataProvider.Description).LoadSows(InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, FilterParams.Criteria, FilterParams.CountMax.Value);
      CheckBusinessResult(result);  
      return result.Value;
    }
    /// <summary>
    /// Gets the entity matching the specified text. 
    /// </summary>
    /// <param name="text">The text.</param>
    /// <returns>The entity.</returns>
    protected override UltrasonographySow UnknownValueToNewEntity(string text)
    {
      if (!String.IsNullOrEmpty(text))
      {
        // Typed text is searched with a limit of 1 row.
        var sows = InstanceFor(UltrasonographySowDataProvider.Description).LoadSows(InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, text, 1);
        // The single hit is accepted only when POStringHelper.AreEqual finds its register number
        // equal to the typed text. Otherwise the base handling applies, as it does for null or
        // empty text.
        if (CheckBusinessResult(sows) && sows.Value != null && sows.Value.Count > 0 && POStringHelper.AreEqual(sows.Value[0].RegisterNo, text))
        {
          return sows.Value[0];
        }
      }
      return base.UnknownValueToNewEntity(text);
    }
    protected override string ViewToText(UltrasonographySowView view)
    {
      if (view == null)
        throw new ArgumentNullException("view");
      // The register number is the displayed text, the same value UnknownValueToNewEntity compares
      // typed text against.
      return view.Entity.RegisterNo;
    }
  }
}
