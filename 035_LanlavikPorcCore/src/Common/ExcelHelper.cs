using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Lecture des cellules des classeurs Excel importés (Open XML).
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// Valeur d'une cellule : texte pour une chaîne (partagée ou en ligne), booléen, nombre (double) sinon ; null pour une cellule vide.
        /// </summary>
        public static object GetValue(Cell cell, SharedStringTablePart stringTable)
        {
            if (cell == null)
            {
                return null;
            }
            CellValues? dataType = cell.DataType != null ? cell.DataType.Value : (CellValues?)null;
            if (dataType == CellValues.InlineString)
            {
                return cell.InlineString != null ? cell.InlineString.InnerText : null;
            }
            if (cell.CellValue == null || string.IsNullOrEmpty(cell.CellValue.Text))
            {
                return null;
            }
            string text = cell.CellValue.Text;
            if (dataType == CellValues.SharedString)
            {
                return stringTable.SharedStringTable.Elements<SharedStringItem>().ElementAt(int.Parse(text, CultureInfo.InvariantCulture)).InnerText;
            }
            if (dataType == CellValues.String)
            {
                return text;
            }
            if (dataType == CellValues.Boolean)
            {
                return text == "1";
            }
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
