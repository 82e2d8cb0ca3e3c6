/*
 * Exposes the delegation operations as a service. Each method takes the domain from
 * ServiceContext.Current.DomainId, passes it with its own arguments to DelegationDal, and returns
 * that call's BusinessResult unchanged, so callers act only within the current context's domain.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Administration.Delegations 
{
    public class DelegationService : ServiceBase, IDelegationService
    {
        public BusinessResult<Delegation> LoadDelegation(Guid farmGroupId)
        {
            return DelegationDal.LoadDelegation(ServiceContext.Current.DomainId, farmGroupId);
        }

        public BusinessResult UpdateDelegation(Guid farmGroupId, Delegation delegation)
        {
            return DelegationDal.UpdateDelegation(ServiceContext.Current.DomainId, farmGroupId, delegation);
        }

        public BusinessResult UpdateDelegationItems(Guid farmGroupId, List<Guid> productionUnitIds, bool active)
        {
            return DelegationDal.UpdateDelegationItems(ServiceContext.Current.DomainId, farmGroupId, productionUnitIds, active);
        }

        public BusinessResult AddDelegation(Guid farmGroupId)
        {
            return DelegationDal.AddDelegation(ServiceContext.Current.DomainId, farmGroupId);
        }

        public BusinessResult AddDelegationItem(Guid farmGroupId, Guid productionUnitId)
        {
            return DelegationDal.AddDelegationItem(ServiceContext.Current.DomainId, farmGroupId, productionUnitId);
        }

        public BusinessResult DeleteDelegation(Guid farmGroupId)
        {
            // The single farm group is wrapped in a one-item list to reuse the batch delete.
            return DelegationDal.DeleteDelegation(ServiceContext.Current.DomainId, new List<Guid>() { farmGroupId });
        }

        public BusinessResult DeleteDelegationItems(List<Guid> productionUnitIds)
        {
            return DelegationDal.DeleteDelegationItems(ServiceContext.Current.DomainId, productionUnitIds);
        }

        public BusinessResult<List<DelegationItem>> LoadPortFolioDelegation(Guid? farmGroupId)
        {
            // A null farmGroupId returns the items of every farm group in the current domain.
            return DelegationDal.LoadPortFolioDelegation(ServiceContext.Current.DomainId, farmGroupId);
        }

    }
}
