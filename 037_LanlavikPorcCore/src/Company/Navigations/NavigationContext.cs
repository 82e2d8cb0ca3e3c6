using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Company.Navigations {
    /// <summary>
    /// Représente le contexte du menu comprenant l'identifiant du groupement, de l'exploitation et de l'unité de production ainsi que le niveau courant.
    /// </summary>
    public class NavigationContext {
        #region Properties
        /// <summary>
        /// Indique si le contexte de navigation à été initialisé.
        /// </summary>
        public bool IsInitialized { get; set; }
        /// <summary>
        /// Identifiant du groupement, de l'exploitation ou de l'unité de production de la navigation.
        /// </summary>
        public Guid? FarmGroupId { get; set; }
        /// <summary>
        /// Identifiant de l'exploitation ou de l'unité de production de la navigation.
        /// </summary>
        public Guid? FarmId { get; set; }
        /// <summary>
        /// Identifiant de l'unité de production de la navigation.
        /// </summary>
        public Guid? ProductionUnitId { get; set; }
        /// <summary>
        /// Délégation en cours d'appel de l'exploitation (null pour les autres niveaux).
        /// </summary>
        public Delegation Delegation { get; set; }
        /// <summary>
        /// Niveau courant de la navigation.
        /// </summary>
        public AppLevel Level {
            // The level is derived from which identifiers are set. Both a farm group and a farm
            // give ProductionUnit, a farm group alone gives Farm, and anything else gives
            // FarmGroup. ProductionUnitId is not consulted.
            get {
                if (FarmId.HasValue && FarmGroupId.HasValue)
                    return AppLevel.ProductionUnit;
                if (FarmGroupId.HasValue)
                    return AppLevel.Farm;
                return AppLevel.FarmGroup;
            }
        }
        /// <summary>
        /// Description de la surcouche porcine.
        /// </summary>
        public POContext POContext {
            get {
                // A new POContext is built on every read, so it reflects the current identifiers
                // and the user context at that moment.
                return new POContext {
                    FarmGroupId = FarmGroupId,
                    FarmId = FarmId,
                    ProductionUnitId = ProductionUnitId,
                    UserId = UserContext.Current.Id,
                    UserFarmGroupId = UserContext.Current.UserFarmGroupId,
                    ProfileId = UserContext.Current.Profile.Id
                };
            }
        }
        /// <summary>
        /// Permet de savoir si l'exploitation sélectionnée dans le menu de navigation possède plusieurs unité de production en naissances.
        /// </summary>
        public Boolean HasManyBreedingProductionUnit {
            get {
                bool result = false;
                // A null or empty farm skips the query and returns false.
                if (!GuidHelper.IsNullOrEmpty(FarmId)) {
                    // Each read queries the provider through a new ObjectContext, so callers
                    // should not read this in a loop.
                    var uniteProduction = ((IObjectProvider)new ObjectContext(null)).InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                    // A failed or empty result is treated as no units and gives false.
                    if (uniteProduction.IsSuccess && uniteProduction.Value != null) {
                        // Only active units with weaning activity are counted. "Many" means more
                        // than one, so exactly one unit gives false.
                        result = uniteProduction.Value.Count(item => item.IsActive && item.Activities.Contains(ProductionUnitActivity.FarrowToFeederUnit)) > 1;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Permet d'obtenir le type de groupement d'exploitation. (Null si tous types)
        /// </summary>
        public FarmGroupType? FarmGroupKind {
            get {
                // Null means all group types, and it is returned only when no farm group is
                // selected.
                FarmGroupType? result = null; //Valeur par défaut
                if (FarmGroupId.HasValue) {
                    // Farm is the fallback when a farm group is selected but cannot be loaded.
                    result = FarmGroupType.Farm;
                    BusinessResult<FarmGroup> busResult = ((IObjectProvider)new ObjectContext(null)).InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(FarmGroupId.Value);
                    if (busResult.IsSuccess && busResult.Value != null) {
                        result = busResult.Value.FarmGroupType;
                    }
                }
                return result;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public NavigationContext() {
            // The context starts uninitialized until a caller fills in the identifiers and sets
            // the flag.
            IsInitialized = false;
        }
        #endregion
    }
}
