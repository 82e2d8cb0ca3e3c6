using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Contrôle utilisateur contenant les élevages et leur destination
    /// </summary>
    public partial class ImportBreedingProductionUnitDataControl
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ImportBreedingProductionUnitDataControl()
        {
            // Builds the grid declared in the XAML and assigns its named fields, so
            // xProductionUnits and its columns are null until this call runs.
            InitializeComponent();
        }
    }
}
