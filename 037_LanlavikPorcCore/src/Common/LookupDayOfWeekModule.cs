using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Common;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
  using System.Globalization;

namespace Lanlavik.Porc.Core.Common
{  
  /// <summary>
  /// Module du lookup des jours de semaine.
  /// </summary>
  [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Les classes sont indissociables.")]
  public class LookupDayOfWeekModule : UIValueLookupModule<LookupDayOfWeekModule, string, LookupModuleEmptyParam>
  {  
    /// <summary>
    /// Loads the values.
    /// </summary>
    /// <returns>
    /// The enumeration of values.
    /// </returns>
    protected override IEnumerable<string> LoadValues()
    {
      // Day names come from the current culture, so the list order and spelling follow the user's
      // regional settings. In .NET the array always starts with Sunday, whatever the culture's
      // first day of week.
      return CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
    }
  }
}
