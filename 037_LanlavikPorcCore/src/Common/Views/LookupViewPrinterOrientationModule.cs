using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Represente la classe de l'unité du lookup pour l'orientation d'impression.
    /// </summary>
    public class LookupViewPrinterOrientationModule : EnumLookupModule<LookupViewPrinterOrientationModule, ReportSetting>
    {

    }// LookupViewPrinterOrientationModule
}
