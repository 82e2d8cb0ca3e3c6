/*
 * Stands in for the sow-sheet input form, which is identified by its module string and full type
 * name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public class InputSowSheetFormProxy : UIFormProxy<InputSowSheetFormProxy>
    {
        public InputSowSheetFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheetForm") { }
    }
}
