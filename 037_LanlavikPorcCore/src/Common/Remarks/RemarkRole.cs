using System;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Role of a remark column in its grid: a column owns one role (<c>OwnedRemarkRole</c>), a grid column that owns
    /// remark columns accepts one or more (<c>OwnerRemarkRoles</c>), so new remark columns are placed next to the
    /// columns of their role.
    /// </summary>
    [Flags]
    public enum RemarkRole
    {
        None = 0,
        Unknown = 1 << 0,
        Display = 1 << 1,
        DisplayOnly = 1 << 2,
        Edition = 1 << 3,
        Update = 1 << 4,
        Consultation = 1 << 5,
        Reference = 1 << 6,
        Filtering = 1 << 7,
        Managerial = 1 << 8,
        Observation = 1 << 9,
        Ui = 1 << 10,
        DataTemplate = 1 << 11,
        Breeder = 1 << 12,
        Covering = 1 << 13,
        CoveringRemark = 1 << 14,
        Farrowing = 1 << 15,
        Litter = 1 << 16,
        PlanningEntry = 1 << 17,
        PlanningCovering = 1 << 18,
        SowCoveringRemark = 1 << 19,
        SowFarrowingRemark = 1 << 20,
        SowWeaningRemark = 1 << 21,
        BreedingDefinitiveMasterSowsFarrowing = 1 << 22,
        BreedingDefinitiveMasterSowsPiglets = 1 << 23,
        BreedingDefinitiveMasterSowsWeaning = 1 << 24,
        WS_Covering_Control = 1 << 25,
        WS_Farrowing_Control = 1 << 26,
        WS_Farrowing_Resume = 1 << 27,
        WS_Weaning_Control = 1 << 28,
        WS_NextCovering_Control = 1 << 29
    }
}
