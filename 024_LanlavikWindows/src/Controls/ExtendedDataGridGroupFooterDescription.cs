using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Description d'un pied de page de ligne du contrôle ExtendedDataGrid.
    /// </summary>
    public class ExtendedDataGridGroupFooterDescription : ExtendedDataGridInformationSectionDescription
    {
        
    }
}
