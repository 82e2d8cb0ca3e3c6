/*
 * Works out the RightType values that the partnership parameter screen uses for its tabs and level
 * lookups. Every property is marked as depending on CurrentItems.CurrentPosition and reads the
 * selected PartnershipParameter. Tab rights come from one helper, which loads the item's
 * Partnership and tests its UserParameterLevels flags. Lookup rights come from another, which
 * compares item, context and user-parameter levels. Context levels come from CurrentContext, which
 * clears ProductionUnitId, so they reflect only the farm group and farm.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// InputPartnershipParameterModule module
    /// </summary>
    public partial class InputPartnershipParameterModule
    {
        /// <summary>
        /// Returns None when there is no selected item, the load fails CheckBusinessResult, or no
        /// partnership comes back. Otherwise it returns Full only when the partnership's
        /// UserParameterLevels include tabLevel. Example: flags Domain|Farm give Full for the Farm
        /// tab and None for FarmGroup. Each call performs a fresh provider load.
        /// </summary>
        private RightType GetAttachedEntityLevelRightType(PartnershipLevel tabLevel)
        {
            RightType result = RightType.None;
            if (this.CurrentItems.CurrentItem != null)
            {
                BusinessResult<Partnership> res = this.InstanceFor<PartnershipDataProvider>(PartnershipDataProvider.Description).LoadPartnership(this.CurrentItems.CurrentItem.PartnershipId);
                if (CheckBusinessResult(res) && res.Value != null && res.Value.UserParameterLevels.HasFlag(tabLevel))
                {
                    result = RightType.Full;
                }
            }

            return result;
        }

        /// <summary>
        /// Rights on domain static parameter
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType DomainStaticParameterRightType
        {
            // The level comparison depends on the ordering of PartnershipLevel values. The static
            // parameter's runtime type must be one of the types listed by the manager's
            // ExistSpecificAdapterForType.
            get
            {
                // Special case for this tab: items without a specific parameter must not be editable.
                if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.StaticParameter != null && 
                    this.Manager.ExistSpecificAdapterForType(this.CurrentItems.CurrentItem.StaticParameter.GetType()) && 
                    this.CurrentItems.CurrentItem.Level >= PartnershipRule.GetPartnershipLevel(this.CurrentContext.FarmGroupId, this.CurrentContext.FarmId, this.CurrentContext.ProductionUnitId))
                {
                    return RightType.Full;
                }
                
                return RightType.None;
            }
        }

        /// <summary>
        /// Rights on domain user parameter
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType DomainUserParameterRightType
        {
            get
            {
                return GetAttachedEntityLevelRightType(PartnershipLevel.Domain);
            }
        }

        /// <summary>
        /// Rights on domain tab
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType DomainTabRightType
        {
            get
            {
                // The user-level check is used only as a fallback, so the domain tab is Full when
                // either the static-parameter rule or the Domain user-level flag allows it.
                RightType rightType = this.DomainStaticParameterRightType;
                if (rightType == RightType.None)
                {
                    rightType = GetAttachedEntityLevelRightType(PartnershipLevel.Domain);
                }

                return rightType;
            }
        }

        /// <summary>
        /// Rights on farm group tab
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType FarmGroupTabRightType
        {
            get
            {
                return GetAttachedEntityLevelRightType(PartnershipLevel.FarmGroup);
            }
        }

        /// <summary>
        /// Rights on farm tab
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType FarmTabRightType
        {
            get
            {
                return GetAttachedEntityLevelRightType(PartnershipLevel.Farm);
            }
        }

        /// <summary>
        /// Rights on production unit tab
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType ProductionUnitTabRightType
        {
            get
            {
                return GetAttachedEntityLevelRightType(PartnershipLevel.ProductionUnit);
            }
        }

        /// <summary>
        /// Lookups stay None unless there is a selected item and both the item's level and the
        /// context's level are strictly below tabLevel. Example: for the Farm lookup, an item at
        /// Domain with the context at FarmGroup passes this check.
        /// </summary>
        private RightType GetLevelLookupRightType(PartnershipLevel tabLevel)
        {
            RightType res = RightType.None;
            if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.Level < tabLevel && PartnershipRule.GetPartnershipLevel(this.CurrentContext.FarmGroupId, this.CurrentContext.FarmId, this.CurrentContext.ProductionUnitId) < tabLevel)
            {
                int nbUsers = 0;
                // Counts only the user parameters whose own farm group, farm and production unit
                // ids resolve to exactly tabLevel.
                foreach (IViewBase<PartnershipUserParameter> userParameter in this.CurrentItems.CurrentItem.UserParameters)
                {
                    if (PartnershipRule.GetPartnershipLevel(userParameter.Entity.FarmGroupId, userParameter.Entity.FarmId, userParameter.Entity.ProductionUnitId) == tabLevel)
                    {
                        nbUsers++;
                    }
                }
                
                // Two or more matching user parameters make the lookup editable, while zero or one
                // makes it ReadOnly. Example: two Farm-level users give Full, and a single
                // Farm-level user gives ReadOnly.
                res = nbUsers > 1 ? RightType.Full : RightType.ReadOnly;
            }

            return res;
        }

        /// <summary>
        /// Rights on partnership farm group selection
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LookupPartnershipFarmGroupRightType
        {
            get
            {
                return GetLevelLookupRightType(PartnershipLevel.FarmGroup);
            }
        }

        /// <summary>
        /// Rights on partnership farm selection
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LookupPartnershipFarmRightType
        {
            get
            {
                return GetLevelLookupRightType(PartnershipLevel.Farm);
            }
        }

        /// <summary>
        /// Rights on partnership production unit selection
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LookupPartnershipProductionUnitRightType
        {
            get
            {
                return GetLevelLookupRightType(PartnershipLevel.ProductionUnit);
            }
        }
    }
}
