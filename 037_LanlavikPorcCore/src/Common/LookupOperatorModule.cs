using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common
{  
  /// <summary>
  /// Module du lookup des operateurs de comparaison.
  /// </summary>
  [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Les classes sont indissociables.")]
  public class LookupOperatorModule : EnumLookupModule<LookupOperatorModule, CompareOperator, CompareOperatorParams>
  {  
    /// <summary>
    /// Loads the values.
    /// </summary>
    /// <returns>
    /// The enumeration of values.
    /// </returns>
    protected override IEnumerable<CompareOperator> LoadValues()
    {
      // The offered operators are whatever the caller puts in the parameter entity's Values, so
      // each lookup can restrict the choice. Params and its Entity must be set before the values
      // load.
      return Params.Entity.Values;      
    }
  }
}
