using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Modules.SmartDataFilter;
using Lanlavik.Porc.Core.Entities.Breeding;
using Lanlavik.Porc.Core.Entities.Breeding.CollectivePeriodResults;
using Lanlavik.Porc.Core.Entities.Breeding.SmartDataFilter.Breeding;
using Lanlavik.Porc.Core.Entities.Breeding.StartUp;
using Lanlavik.Porc.Core.Entities.Core;
using Lanlavik.Porc.Core.Entities.Core.Collective;
using Lanlavik.Porc.Core.Entities.Core.Configurations;
using Lanlavik.Porc.Core.Entities.Core.Device;
using Lanlavik.Porc.Core.Rules.Breeding.Results;
using Lanlavik.Porc.Core.Rules.Breeding.Results.CollectivePeriodResults;
using Lanlavik.Porc.Core.Rules.Core.Collective;
using Lanlavik.Porc.Core.Rules.Core.Device;
using Lanlavik.Porc.Core.UIEntities.Common.SmartDataFilter.Common;
using Lanlavik.Porc.Core.UIEntities.Core;
using Lanlavik.Porc.Core.UIEntities.Core.Buildings;
using Lanlavik.Porc.Core.UIEntities.Core.Collective.Animal;
using Lanlavik.Porc.Core.UIEntities.Core.Collective.Animal.LightView;
using Lanlavik.Porc.Core.UIEntities.Core.ProductionUnit;
using Lanlavik.Porc.Core.UIEntities.Export;
using Lanlavik.Porc.Core.UIEntities.Export.Config;
using Lanlavik.Porc.Core.UIEntities.Stocks;
using Lanlavik.Porc.Core.UIEntities.System;
using Lanlavik.Rights;
using System.Windows;
using Lanlavik.Porc.Common.UI.Views;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Common.Configuration.Licence;
using Lanlavik.Porc.Common.ServiceModel;
using Lanlavik.Porc.Common.UI.Configurations;
using System.ServiceModel;
using Lanlavik.Progiciel.Contracts.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Contracts.Breeding.Results.CollectivePeriodResults;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Windows.Views;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult;
using Lanlavik.Porc.Common.ServiceModel.Common;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Filter module for the group-period results screen, filtered by production unit; it also
    /// exposes the two static right checks below.
    /// </summary>
    class CollectivePeriodResultProductionUnitFilterModule : POFilterModule<CollectivePeriodResultProductionUnitParams, CollectivePeriodResultProductionUnitParamsView>
    {
        /// <summary>
        /// Propriété de droits sur la gestion des groupes d'éleveurs
        /// </summary>
        public static RightType IsUserDomainRightType
        {
            get
            {
                // A user attached to no breeder group (null or empty group id) gets full editing;
                // any group membership drops the right to None.
                if (UserContext.Current.UserFarmGroupId.IsNullOrEmpty())
                {
                    // Edition is the only non-None value this property ever returns.
                    return RightType.Edition;
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Retourne les droits de l'utilisateur sur le module collectives
        /// </summary>
        public static RightType UserRightType
        {
            get
            {
                // Both conditions are required: an administrator without the HerdCollective
                // licence module, or a licensed non-administrator, gets None. The installed
                // licence is cast to InstalledLicenceBase before the module lookup.
                if (UserContext.Current.IsAdmin && LicenseHelper.HasLicenseModule((InstalledLicenceBase)ClientContext.Current.InstalledLicence, LicenseModule.HerdCollective))
                {
                    return RightType.Edition;
                }

                // None is the default for every case not matched above, so this property never
                // grants a partial right.
                return RightType.None;
            }
        }
    }
}
