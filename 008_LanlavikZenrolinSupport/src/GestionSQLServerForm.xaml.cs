/*
 * Window that builds its own GestionSQLServerModule, ties delayed refreshing of the text box
 * xExtendedTextBoxLogicalName to that module, and shows the grid rows grouped by server instance,
 * removing the refresh link when the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Zenrolin.Support;
using Lanlavik.Zenrolin.Common;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Zenrolin.Support
{
    /// <summary>
    /// Logique d'interaction pour GestionSQLServerForm.xaml
    /// </summary>
    public partial class GestionSQLServerForm : Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Le module de l'application.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new GestionSQLServerModule();
        }

        /// <summary>
        /// Le module.
        /// </summary>
        public new GestionSQLServerModule Module
        {
            // The cast throws if InternalModule holds some other module type.
            get { return (GestionSQLServerModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }


        /// <summary>
        /// Constructeur de la fenêtre.
        /// </summary>
        public GestionSQLServerForm()
        {

            this.InitializeComponent();
            // Must run before AddRefreshByDelay, which reads this.Module.
            this.InitializeModule();
            Closing += GestionSQLServerForm_Closing;
            ReactiveRefreshHelper.AddRefreshByDelay(this.Module, xExtendedTextBoxLogicalName, 500);

            // Rows are grouped under each distinct InstanceServer value.
            xBaseDataGrid.Items.GroupDescriptions.Add(new PropertyGroupDescription() { PropertyName = "InstanceServer" });

            // Within the grid's view, rows are sorted ascending by NomPhysiqueBaseSQLOrg.
            xBaseDataGrid.Items.SortDescriptions.Add(new SortDescription("NomPhysiqueBaseSQLOrg", ListSortDirection.Ascending));

        }

        void GestionSQLServerForm_Closing(object sender, CancelEventArgs e)
        {
            // Undoes the registration made in the constructor.
            ReactiveRefreshHelper.RemoveRefreshByDelay(xExtendedTextBoxLogicalName);
        }
    }
}
