/*
 * Code-behind for the period result form. It creates its ResultPeriodResultModule through
 * UIModuleFactory and exposes it, typed, as Module. When the tab selection changes, it switches
 * the context help key between the main period result tab and the detail tabs. Mouse wheel input
 * over the tree views is marked handled and raised again on each tree view's parent element.
 * IsScrollableDefault returns false for this form.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult;
using Lanlavik.Windows.Help;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	// Formulaire ResultPeriodResult
	public partial class ResultPeriodResultForm : UIForm
	{
        #region Constructeur
        public ResultPeriodResultForm()
        {
            this.InitializeComponent();

            // Liaisons du module
            this.InitializeModule();

            // The handler runs while the selection is changing and reads the target tab, so the
            // help key matches the tab being opened.
            this.xTabControl.SelectionChanging += new Lanlavik.Windows.Controls.SelectionChangingEventHandler(this.xTabControl_SelectionChanging);
        }
        #endregion

        #region Initialisation
        /// Référence dynamique
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultPeriodResultModule>();
        }

        /// Propriétés
        /// <summary>
        /// Module associé
        /// </summary>
        public ResultPeriodResultModule Module
        {
            get
            {
                return (ResultPeriodResultModule)this.InternalModule;
            }
        }
        #endregion
        #region Methodes
        /// <summary>
        /// Indique que la propriété IsScrollable n'est pas authorisée sur la vue détail au niveau de l'autorisation du formulaire. 
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion
        #region Evenements
        private void xTabControl_SelectionChanging(object sender, Lanlavik.Windows.Controls.SelectionChangingEventArgs e)
        {          
            // Any tab other than xTabItemPeriodResult, such as the litter result tab, gets the
            // detail help key.
            if (e.TargetTabItem.Name == "xTabItemPeriodResult")
            {
                HelpProvider.SetHelpString(this, "ResultPeriodResultForm");
            }
            else
            {
                HelpProvider.SetHelpString(this, "ResultPeriodResultFormDetail");
            }            
        }

        private void ExtendedTreeView_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if ((sender is Lanlavik.Windows.Controls.ExtendedTreeView) && !e.Handled)
            {
                // Marking the event handled stops the tree view from using the wheel. A new
                // MouseWheel event with the same device, timestamp and delta is then raised on the
                // parent, with the tree view as its source.
                e.Handled = true;
                var e2 = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                e2.RoutedEvent = System.Windows.UIElement.MouseWheelEvent;
                e2.Source = sender;
                var parent = ((Lanlavik.Windows.Controls.ExtendedTreeView)sender).Parent as System.Windows.UIElement;
                parent.RaiseEvent(e2);
            }
        }
        #endregion
    }
}
