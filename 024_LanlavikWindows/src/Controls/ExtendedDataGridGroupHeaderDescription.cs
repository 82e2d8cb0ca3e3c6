using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Description d'une enête de ligne du contrôle ExtendedDataGrid.
    /// </summary>
    public class ExtendedDataGridGroupHeaderDescription : ExtendedDataGridInformationSectionDescription
    {

    }
}
