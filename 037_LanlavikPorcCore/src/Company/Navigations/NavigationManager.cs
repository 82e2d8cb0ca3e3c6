using System;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Company.Navigations {
    /// <summary>
    /// Classe de gestion de la navigation.
    /// </summary>
    public class NavigationManager : BindableObjectBase {
        #region Events
        /// <summary>
        /// Evénement levé au niveau du manager de navigation pour spécifier si le changement de nav est autorisé.
        /// </summary>
        public event EventHandler<NavigationCanExecuteEventArgs> CanChangeExecute;
        /// <summary>
        /// Evénement levé au niveau du manager de navigation pour réaliser un changement de nav.
        /// </summary>
        public event EventHandler<NavigationExecuteEventArgs> ChangeExecute;
        #endregion

        #region Methods
        /// <summary>
        /// Méthode qui gère l'évènement d'execution du changement de nav.
        /// </summary>
        /// <param name="productionUnit">Unité de production de la nouvelle navigation.</param>
        protected void OnChangeExecute(Guid? productionUnit) {
            if (ChangeExecute != null) {
                ChangeExecute(this, new NavigationExecuteEventArgs { ProductionUnit = productionUnit });
            }
        }

        /// <summary>
        /// Méthode qui gère l'évènement d'execution du changement de nav.
        /// </summary>
        /// <param name="productionUnit">Unité de production de la nouvelle navigation.</param>
        /// <returns>Vrai si le changement de nav est possible, faux sinon.</returns>
        protected bool OnCanChangeExecute(Guid? productionUnit) {
            if (CanChangeExecute != null) {
                // CanExecute starts true, so handlers only need to veto. With several handlers,
                // the last value written wins.
                NavigationCanExecuteEventArgs e = new NavigationCanExecuteEventArgs { CanExecute = true, ProductionUnit = productionUnit };
                CanChangeExecute(this, e);
                return e.CanExecute;
            }
            // With no subscriber the change is always allowed.
            return true;
        }

        /// <summary>
        /// Evènement levé lors de l'initialisation du module de lookup code/libellé des unités de production.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Description des paramètres de l'événement.</param>
        public void LookupProductionUnitInitialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e) {
            if (e == null)
                throw new ArgumentNullException("e");
            OnLookupProductionUnitInitialize(e.Params);
        }

        /// <summary>
        /// Evènement levé lors de l'initialisation du module de lookup code/libellé des unités de production.
        /// </summary>
        /// <param name="productionUnitParams">Paramètres transmis pour les unités de production.</param>
        protected virtual void OnLookupProductionUnitInitialize(ProductionUnitParams productionUnitParams) {
            if (productionUnitParams == null)
                throw new ArgumentNullException("productionUnitParams");
            // These filters limit the production-unit lookup to active weaning units in the
            // portfolio that have a site number.
            productionUnitParams.Activity = ProductionUnitActivity.FarrowToFeederUnit;
            productionUnitParams.OnlyActive = true;
            productionUnitParams.OnlyInPortFolio = true;
            productionUnitParams.OnlySiteNumber = true;
        }
        #endregion

        #region Private Attributes
        private Guid? _productionUnitId;
        #endregion

        #region Properties
        /// <summary>
        /// Obtient ou définit l'identifiant de l'unité de production courante.
        /// </summary>
        public Guid? ProductionUnitId {
            get {
                return _productionUnitId;
            }
            set {
                // Setting the same value does nothing: no permission request, no event and no
                // notification.
                if (!GuidHelper.IsEqual(_productionUnitId, value)) {
                    // The permission handlers receive the identifier still in place, not the
                    // requested one.
                    if (OnCanChangeExecute(_productionUnitId)) {
                        // The field is updated before ChangeExecute fires, so its handlers already
                        // read the new value through the property.
                        _productionUnitId = value;
                        OnChangeExecute(value);
                    }
                    // Both notifications fire even when the change is refused, so the bound UI
                    // re-reads and shows the unchanged value.
                    RaisePropertyChanged("ProductionUnitId");
                    RaisePropertyChanged("ProductionUnitToolTip");
                }
            }
        }
        /// <summary>
        /// Obtient le tooltip à afficher pour l'unité de production courante.
        /// </summary>
        public string ProductionUnitToolTip {
            get {
                string tooltip = string.Empty;
                if (ProductionUnitId.HasValue) {
                    // Each read of the tooltip loads the production unit again through a new
                    // ObjectContext.
                    var busRes = ((IObjectProvider)new ObjectContext(null)).InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(null, ProductionUnitId.Value);
                    // The tooltip stays empty when no unit is selected or the unit cannot be
                    // loaded.
                    if (busRes.IsSuccess && busRes.Value != null) {
                        tooltip = ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", busRes.Value.SiteNumber, busRes.Value.Name);
                    }
                }
                return tooltip;
            }
        }
        /// <summary>
        /// Gets or sets the type of the navigation right.
        /// </summary>
        /// <value>
        /// The type of the navigation right.
        /// </value>
        public RightType NavigationRightType {
            get;
            set;
        }
        #endregion
    }
}
