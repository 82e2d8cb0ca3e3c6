using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using System.Linq;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// InputPartnershipParameterModule module
    /// </summary>
    public partial class InputPartnershipParameterModule : POInputListModule<PartnershipParameter, Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter.PartnershipParameterView, Lanlavik.Porc.Core.Company.Navigations.NavigationManager, InputPartnershipParameterModuleManager>
    {
        /// <summary>
        /// Get the current context
        /// </summary>
	    public POContext CurrentContext
        {
		    get
            {
                // Context comes from the current navigation on every read, so it follows
                // navigation changes.
                POContext result = this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                // Parameters are loaded and levels computed at farm-group or farm level at most,
                // whatever unit is selected.
                result.ProductionUnitId = null; // Production unit is ignored
                return result;
            }
	    }

        /// <summary>
        /// InputPartnershipParameterModule default constructor.
        /// </summary>
        public InputPartnershipParameterModule()
            : base(UIListModuleOptions.ItemSaveMode, POModuleOptions.CannotAdd)
        {
        }

        /// <summary>
        /// This methods is called when the UIModule has been initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialization runs before the manager's default load.
            base.OnInitialized();
            this.Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// This methods is called to load the List from the database.
        /// </summary>
        /// <returns>List content.</returns>
        protected override BusinessResult<IList<PartnershipParameter>> Load()
        {
            BusinessResult<IList<PartnershipParameter>> result = new BusinessResult<IList<PartnershipParameter>>();
            // The service result is merged first so its errors reach the caller even on failure.
            BusinessResult<List<PartnershipParameter>> res = ServiceProviderHelper<IPartnershipService>.Instance.LoadPartnershipParameters(CurrentContext);
            result.Merge(res);
            if (result.IsSuccess)
            {
                // The value is copied only on success; on failure the returned list stays unset.
                result.Value = res.Value;
            }

            return result;
        }

        /// <summary>
        /// This methods is called to update the datas when saving an item form list.
        /// </summary>
        /// <param name="entity">Entity to update</param>
        /// <returns>The result of the operation.</returns>
        protected override BusinessResult Update(PartnershipParameter entity)
        {
            // Item save mode: each edited item is saved on its own.
            return ServiceProviderHelper<IPartnershipService>.Instance.SavePartnershipParameter(entity);
        }
    }
}
