using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Colonne à modèle d'une grille étendue.
    /// </summary>
    public class ExtendedDataGridTemplateColumn : DataGridTemplateColumn
    {
    }
}
