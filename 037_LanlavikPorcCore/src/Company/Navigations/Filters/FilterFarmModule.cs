using System.Windows;
using System.ComponentModel;

using Lanlavik.ComponentModel;
using Lanlavik.Porc;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Rights;


namespace Lanlavik.Porc.Core.Company.Navigations.Filters
{
    /// <summary>
    /// Module that manages the display of the list of farm filters.
    /// </summary>
    # region FilterFarmModule
    public class FilterFarmModule : POFilterModule<FilterFarm, FilterFarmView>
    {
        #region Description
        /// <summary>
        /// Scope is Assembly, so this description applies only within this assembly.
        /// </summary>
        public static readonly ObjectDescription<FilterFarmModule> Description = new ObjectDescription<FilterFarmModule>(ObjectScope.Assembly);
        #endregion

        #region extension

        //SAGI431 -> ne pas afficher le module lorsque l'utilisateur connecté a une ferme comme domaine 
        /// <summary>
        /// Indique si le module peut s'afficher ou pas, car on ne doit pas afficher le module lorsque l'utilisateur connecté a une ferme comme domaine. 
        /// </summary>
        [Browsable(false)]
        public static RightType IsUserDomainRightType
        {
            get
            {
                // Users with no farm group id (null or empty) get Edit; any group id, however
                // short, drops them to Display. This getter is static and reads
                // UserContext.Current on every call, so the right follows the currently connected
                // user.
                return (UserContext.Current.UserFarmGroupId.IsNullOrEmpty() ? RightType.Edit : RightType.Display);
            }
        }
        #endregion
    }
    #endregion
}
