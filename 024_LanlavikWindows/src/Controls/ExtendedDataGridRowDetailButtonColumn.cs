using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Colonne du bouton d'affichage du détail des lignes d'une grille étendue ; elle ne se trie ni ne se groupe.
    /// </summary>
    public class ExtendedDataGridRowDetailButtonColumn : DataGridTemplateColumn
    {
    }
}
