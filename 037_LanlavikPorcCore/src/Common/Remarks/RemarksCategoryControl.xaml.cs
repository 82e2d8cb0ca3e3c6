/*
 * Shows remarks categories in a grid and applies two display rules. When the DataContext becomes
 * an IInputRemarksCategoryModule, the override on xRemarksCategoryKind follows IsShowKind, as
 * Inherit or Collapsed. Before grid settings from the settings form are applied, the operator
 * column's visibility is made to match the field column's, so the two are shown or hidden
 * together.
 */
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Interaction logic for RemarksCategoryControl.xaml
    /// </summary>
    public partial class RemarksCategoryControl : UIControl
    {
        public RemarksCategoryControl()
        {
            InitializeComponent();

            this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(RemarksCategoryControl_DataContextChanged);
            this.xRemarksCategoryGrid.SettingsFormBeforeApply += RemarksCategoryGrid_SettingsFormBeforeApply;
        }

        private void RemarksCategoryControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            IInputRemarksCategoryModule context = this.DataContext as IInputRemarksCategoryModule;
            // Any other DataContext, including null, keeps the override from before.
            if (context != null)
            {
                if (context.IsShowKind)
                    Lanlavik.Windows.Rights.FunctionManager.SetOverrideVisibility(xRemarksCategoryKind, Lanlavik.Windows.Rights.FunctionVisibilityStatus.Inherit);
                else Lanlavik.Windows.Rights.FunctionManager.SetOverrideVisibility(xRemarksCategoryKind, Lanlavik.Windows.Rights.FunctionVisibilityStatus.Collapsed);
            }
        }


        /// <summary>
        /// Suite à l'évênement SettingsFormBeforeApply
        /// </summary>
        /// <param name="sender">Objet sender</param>
        /// <param name="e">arguments du parmètres</param>
        private void RemarksCategoryGrid_SettingsFormBeforeApply(object sender, SettingsFormBeforeApplyEventArgs e)
        {
            // Columns are found by name, ignoring case under the invariant culture, so these
            // strings must stay in step with the grid's column names.
            DatagridSettingsColumnVisibility field = e.DatagridSettings.DatagridSettingsColumnsVisibility.FirstOrDefault(item => item.Name.Equals("xRemarksCategoryField", System.StringComparison.InvariantCultureIgnoreCase));
            DatagridSettingsColumnVisibility operande = e.DatagridSettings.DatagridSettingsColumnsVisibility.FirstOrDefault(item => item.Name.Equals("xRemarksCategoryOperator", System.StringComparison.InvariantCultureIgnoreCase));

            // If either column is missing from the settings, they are applied unchanged.
            if (field != null && operande != null)
            {
                // The field column's choice wins: field hidden and operator visible gives both
                // hidden.
                operande.IsVisible = field.IsVisible;
            }
        }
    }
    }
