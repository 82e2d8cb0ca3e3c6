using System;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Kinds of update to look for (combinable).
    /// </summary>
    [Flags]
    public enum UpdateKindFiltersV1
    {
        Setup = 1,
        Executable = 2,
        Patch = 4,
        Param = 8,
        MandatoryCategories = 16,
        CompatibilityBreaking = 32
    }
}
