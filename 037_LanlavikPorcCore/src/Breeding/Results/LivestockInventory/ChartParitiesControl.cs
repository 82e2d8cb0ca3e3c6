using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Chart area of the livestock inventory parities tab (the form's layout names it; no code fills it).
    /// </summary>
    public class ChartParitiesControl : UserControl
    {
    }
}
