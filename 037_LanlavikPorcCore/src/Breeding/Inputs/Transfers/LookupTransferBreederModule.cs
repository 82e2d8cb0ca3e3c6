/*
 * Looks up transfer breeders in the production unit of the current navigation context, with all
 * data access going through TransferBreederDataProvider. It turns a key into one breeder, loads a
 * capped list for the typed criteria, resolves free text to a breeder only on an exact number
 * match, and shows each breeder by its additional number or its register number. The loading paths
 * read ProductionUnitId.Value, so they throw when no unit is selected.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
  using System;
  using System.Collections.Generic;
  using Lanlavik.Rights;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Lookups;
  using Lanlavik.Porc.Core.Administration;
  using Lanlavik.Porc.Core.Common;
  using Lanlavik.Porc.Core.Company.Navigations;
  using Lanlavik.Porc.Core.Company;
  using System.Linq;

  /// <summary>
  /// Lookup module for <see cref="TransferBreeder"/>.
  /// </summary>
  public class LookupTransferBreederModule : UICustomLookupModule<LookupTransferBreederModule, TransferBreeder, InputBreedingTransfer.TransferBreederView, Guid, TransferBreederParams>
  {
    /// <summary>
    /// Shows the additional number column read-only when the parameters ask for it, and hides it
    /// otherwise.
    /// </summary>
    public RightType ShowAdditionalNoRightType
    {
      get
      {
        return this.Params.Entity.ShowAdditionalNo ? RightType.Read : RightType.None;
      }
    }

    private NavigationContext CurrentNavigationContext
    {
      get
      {
        return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
      }
    }

    protected override TransferBreeder KeyToEntity(
      System.Guid key)
    {
      return this.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeder(this.CurrentNavigationContext.ProductionUnitId.Value, key);
    }

    protected override IEnumerable<TransferBreeder> LoadEntities()
    {
      // With no filter yet, the list stays empty rather than loading the whole unit.
      if (this.FilterParams == null)
      {
        return new System.Collections.Generic.List<TransferBreeder>();
      }

      var criteria = (string)this.FilterParams.Criteria;
      // CountMax.Value bounds how many breeders come back for the criteria text.
      var result = this.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeders(UserContext.Current.Specification.Id, this.CurrentNavigationContext.ProductionUnitId.Value, criteria, this.FilterParams.CountMax.Value);
      this.CheckBusinessResult(result);
      return result.Value;
    }

    protected override TransferBreeder UnknownValueToNewEntity(string text)
    {
      if (!string.IsNullOrEmpty(text))
      {
        // Only the first match is fetched, and it is kept only if its register or additional
        // number equals the typed text; otherwise the base handling applies.
        var result = this.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeders(UserContext.Current.Specification.Id, this.CurrentNavigationContext.ProductionUnitId.Value, text, 1);
        if (this.CheckBusinessResult(result))
        {
          if (result.Value != null && result.Value.Count > 0)
          {
            if (POStringHelper.AreEqual(result.Value[0].RegisterNoOutput, text) || POStringHelper.AreEqual(result.Value[0].AdditionalNoOutput, text))
            {
              return result.Value[0];
            }
          }
        }
      }

      return base.UnknownValueToNewEntity(text);
    }

    protected override string ViewToText(InputBreedingTransfer.TransferBreederView view)
    {
      if (view != null && view.Entity != null)
      {
        // Uses the same ShowAdditionalNo flag as ShowAdditionalNoRightType, so the displayed text
        // matches the visible column.
        if (this.Params.Entity.ShowAdditionalNo)
        {
          return view.Entity.AdditionalNoOutput;
        }
        else
        {
          return view.Entity.RegisterNoOutput;
        }
      }

      return string.Empty;
    }

  }
}
