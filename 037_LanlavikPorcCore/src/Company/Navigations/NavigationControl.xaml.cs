using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Company.Navigations
{
	/// <summary>
	/// Control de navigation
	/// </summary>
	public partial class NavigationControl : UIControl
	{
		/// <summary>
		/// Champ de la propriété NavigationManager
		/// </summary>
		private NavigationManager _navigationManager;
		/// <summary>
		/// Accesseur Get/Set de la propriété NavigationManager
		/// </summary>
		public NavigationManager NavigationManager
		{
			get { return _navigationManager; }
			set
			{
				_navigationManager = value;
				// The panel may already exist when the manager is assigned, so its DataContext is
				// refreshed here; OnApplyTemplate covers the case where the manager is set before
				// the template is applied.
				var units = Template.FindName("xProductionUnitPanel", this) as StackPanel;
				if(units != null)	units.DataContext = _navigationManager;
			}
		}

		#region Orientation
		/// <summary>
		/// Déclaration de propriéte de dépendance Orientation
		/// </summary>
		public static readonly DependencyProperty OrientationProperty =
			DependencyProperty.Register("Orientation", typeof(System.Windows.Controls.Orientation), typeof(NavigationControl), new FrameworkPropertyMetadata(System.Windows.Controls.Orientation.Vertical, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		/// <summary>
		/// Accesseur Get/Set de la propriété Orientation
		/// </summary>
		public System.Windows.Controls.Orientation Orientation
		{
			get { return (System.Windows.Controls.Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
		#endregion

		#region ShowNavigationTitle
		/// <summary>
		/// Déclaration de propriéte de dépendance ShowNavigationTitle
		/// </summary>
		public static readonly DependencyProperty ShowNavigationTitleProperty =
			DependencyProperty.Register("ShowNavigationTitle", typeof(bool), typeof(NavigationControl), new PropertyMetadata(true));
		/// <summary>
		/// Accesseur Get/Set de la propriété ShowNavigationTitle
		/// </summary>
		public bool ShowNavigationTitle
		{
			get { return (bool)GetValue(ShowNavigationTitleProperty); }
			set { SetValue(ShowNavigationTitleProperty, value); }
		}
		#endregion

		#region NavigationTitle
		/// <summary>
		/// Déclaration de propriéte de dépendance NavigationTitle
		/// </summary>
		public static readonly DependencyProperty NavigationTitleProperty =
			DependencyProperty.Register("NavigationTitle", typeof(string), typeof(NavigationControl), new PropertyMetadata(ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitChoice")));
		/// <summary>
		/// Accesseur Get/Set de la propriété NavigationTitle
		/// </summary>
		public string NavigationTitle
		{
			get { return (string)GetValue(NavigationTitleProperty); }
			set { SetValue(NavigationTitleProperty, value); }
		}
		#endregion

		#region Constructeurs
		/// <summary>
		/// Création d'une instance
		/// </summary>
		public NavigationControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Methodes publiques
		/// <summary>
		/// Créé une association de données avec la lookup et le panneau des unités de production
		/// </summary>
		public override void OnApplyTemplate()
		{
			var lkp = Template.FindName("xProductionUnits", this) as Lookup;
			//Si les droits sont masqués, ils ne doivent pas être affichés
			var units = Template.FindName("xProductionUnitPanel", this) as StackPanel;
			if (units != null)
			{
				// Sets the same DataContext as the setter, so the bindings below resolve against
				// the manager whichever of the two runs last.
				units.DataContext = NavigationManager;
				// The rights override comes from the manager's NavigationRightType, which lets the
				// manager hide or restrict the whole unit panel.
				CreateDataLink(units, Lanlavik.Windows.Rights.FunctionManager.OverrideRightTypeProperty, "NavigationRightType");
			}

			if (lkp != null)
			{
				// The Initialize handler is attached per lookup instance through the LookupEvents
				// table, so the production unit setup only reaches this control's lookup.
				UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[lkp].Initialize += LookupProductionUnit_Initialize;
				// The selected key is bound to ProductionUnitId on the panel's DataContext, so
				// choosing a unit updates the manager's current unit.
				CreateDataLink(lkp, Lookup.SelectedKeyProperty, "ProductionUnitId");
				// The tooltip follows the manager's ProductionUnitToolTip, so it reflects the
				// current selection.
				CreateDataLink(lkp, ToolTipProperty, "ProductionUnitToolTip");
			}
		}

		/// <summary>
		/// Initialisation de la lookup unite de production
		/// </summary>
		/// <param name="sender">Composant source</param>
		/// <param name="e">Evénements associé</param>
		private void LookupProductionUnit_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
		{
			// The lookup can initialize before a manager is assigned; in that case the event is
			// ignored and the lookup keeps its own default parameters.
			if (NavigationManager != null)
			{
				NavigationManager.LookupProductionUnitInitialize(sender, e);
			}
		}
		#endregion
	}
}
