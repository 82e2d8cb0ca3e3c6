/*
 * Declares a filter module for collective period results by production unit, typed on its
 * parameter and view classes. It also exposes two static rights computed on every read from the
 * current user context and the installed licence.
 */
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using System.Windows;
using Lanlavik.Porc.Common.Administration;
using System.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    class CollectivePeriodResultProductionUnitFilterModule : POFilterModule<CollectivePeriodResultProductionUnitParams, CollectivePeriodResultProductionUnitParamsView>
    {
        /// <summary>
        /// Propriété de droits sur la gestion des groupes d'éleveurs
        /// </summary>
        public static RightType IsUserDomainRightType
        {
            get
            {
                // Edition is granted only when the current user has no farm group id, so any user
                // tied to a farm group gets None.
                if (UserContext.Current.UserFarmGroupId.IsNullOrEmpty())
                {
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
                // Both checks must pass: the user is an admin and the installed licence includes
                // the HerdCollective module. The direct cast throws if the licence is not an
                // InstalledLicenceBase.
                if (UserContext.Current.IsAdmin && LicenseHelper.HasLicenseModule((InstalledLicenceBase)ClientContext.Current.InstalledLicence, LicenseModule.HerdCollective))
                {
                    return RightType.Edition;
                }

                return RightType.None;
            }
        }
    }
}
