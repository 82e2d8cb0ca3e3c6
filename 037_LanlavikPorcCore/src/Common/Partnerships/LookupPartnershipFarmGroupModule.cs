using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System.ComponentModel;
using Lanlavik.Windows.Lookups;
using System.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// LookupPartnershipFarmGroup module.
    /// </summary>
    public class LookupPartnershipFarmGroupModule : UICustomLookupModule<LookupPartnershipFarmGroupModule, Lanlavik.Porc.Core.Company.FarmGroup, Guid, Lanlavik.Porc.Core.Common.Partnerships.PartnershipCompanyLookupParams>
    {
        /// <summary>
        /// Method to be specified in order to build the list.
        /// </summary>
        /// <param name="key">Linked key.</param>
        /// <returns>The corresponding entity.</returns>
        protected override Lanlavik.Porc.Core.Company.FarmGroup KeyToEntity(Guid key)
        {
            // Null or empty key means no farm group; no load is attempted.
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }

            BusinessResult<Lanlavik.Porc.Core.Company.FarmGroup> res = this.InstanceFor<Lanlavik.Porc.Core.Company.FarmGroupDataProvider>(Lanlavik.Porc.Core.Company.FarmGroupDataProvider.Description).LoadFarmGroup(key);
            // A failed load yields null, so the lookup shows no selection.
            if (!CheckBusinessResult(res))
            {
                return null;
            }

            return res.Value;
        }

        /// <summary>
        /// Methods to be specified to collect the list of entities.
        /// </summary>
        /// <returns>Entities to study.</returns>
        protected override IEnumerable<Lanlavik.Porc.Core.Company.FarmGroup> LoadEntities()
        {
            List<Lanlavik.Porc.Core.Company.FarmGroup> res = new List<Lanlavik.Porc.Core.Company.FarmGroup>();
            // Only ids given in the lookup parameters are offered; each is loaded one by one.
            foreach (Guid id in this.Params.Entity.Ids)
            {
                BusinessResult<Lanlavik.Porc.Core.Company.FarmGroup> partRes = this.InstanceFor<Lanlavik.Porc.Core.Company.FarmGroupDataProvider>(Lanlavik.Porc.Core.Company.FarmGroupDataProvider.Description).LoadFarmGroup(id);
                // Ids whose load fails or returns null are skipped, so the list may be shorter
                // than Ids.
                if (CheckBusinessResult(partRes) && partRes.Value != null)
                {
                    res.Add(partRes.Value);
                }
            }

            return res;
        }

        /// <summary>
        /// Method to be specified in order to build the text from the entity.
        /// </summary>
        /// <param name="view">Entity to display.</param>
        /// <returns>The textual representation.</returns>
        protected override string ViewToText(EntityViewBase<Lanlavik.Porc.Core.Company.FarmGroup> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Shows the farm group name.
            return view.Entity.Name;
        }
    }
}
