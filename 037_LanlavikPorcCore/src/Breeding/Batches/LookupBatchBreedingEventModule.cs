using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  /// <summary>
  /// Manage the batch breeding event lookup input item module.
  /// </summary>
  public class LookupBatchBreedingEventModule : UICustomLookupModule<LookupBatchBreedingEventModule, Batch, Guid, BatchBreedingEventParams>
  {
    /// <summary>
    /// Converts a setting key to an entity.
    /// </summary>
    /// <param name="key"> The key to convert to an entity. </param>
    /// <returns> The Entity corresponding to the given key. </returns>
    protected override Batch KeyToEntity(Guid key)
    {
      // The result is checked but its Value is returned even when loading failed.
      BusinessResult<Batch> result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, Params.Entity.ProductionUnitId, key);
      CheckBusinessResult(result);
      return result.Value;
    }

    /// <summary>
    /// Retrieves the entities to use
    /// </summary>
    /// <returns> An enumerable set of entities to use. </returns>
    protected override IEnumerable<Batch> LoadEntities()
    {

      var batches = new List<Batch>();

      BusinessResult<List<Batch>> result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchesBreedingEvent(UserContext.Current.Specification.Id, Params.Entity.ProductionUnitId, Params.Entity);

      // A failed or empty load gives an empty list, never null.
      if (result.IsSuccess && !result.Value.IsNullOrEmpty())
      {
        batches.AddRange(result.Value);
      }
      return batches;
    }

    /// <summary>
    /// Converts the entity instance to the entity key.
    /// </summary>
    /// <param name="entity"> The entity to convert to key. </param>
    /// <returns> The key corresponding to the given entity. </returns>
    protected override Guid EntityToKey(Batch entity)
    {
      if (entity == null)
      {
        throw new ArgumentNullException("entity");
      }

      return entity.Id;
    }

    /// <summary>
    /// Descibes how to display informations to the user.
    /// </summary>
    /// <param name="view"> Description of what to display</param>
    /// <returns> Text to display </returns>
    protected override string ViewToText(EntityViewBase<Batch> view)
    {
      if (view == null)
      {
        throw new ArgumentNullException("view");
      }
      // Only the batch name is shown, whatever the display flags used elsewhere.
      return view.Entity.Name;
    }
  }
}
