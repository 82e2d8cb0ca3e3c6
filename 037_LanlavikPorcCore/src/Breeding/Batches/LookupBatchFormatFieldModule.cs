using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  /// <summary>
  /// This module manage the lookup on the batch format fields.
  /// </summary>
  public class LookupBatchFormatFieldModule : EnumLookupModule<LookupBatchFormatFieldModule, BatchFormatField, BatchFormatFieldParams>
  {
    /// <summary>
    /// Retrieves the values not already used
    /// </summary>
    /// <returns> Values </returns>
    protected override System.Collections.Generic.IEnumerable<BatchFormatField> LoadValues()
    {
      // Lists every BatchFormatField value not yet in AlreadyUsed, in enum declaration order, so a
      // field can be picked only once.
      var ScreenBatchContents = new List<BatchFormatField>();
      foreach (BatchFormatField val in Enum.GetValues(typeof(BatchFormatField)))
      {
        // AlreadyUsed must not be null.
        if (!Params.Entity.AlreadyUsed.Contains(val))
        {
          ScreenBatchContents.Add(val);
        }
      }

      return ScreenBatchContents;
    }
  }
}
