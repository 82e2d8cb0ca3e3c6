/*
 * Opener categories with Description texts on the first four only. All is 0, CallerParam equals
 * All, and 3 and 4 are unused.
 */
using System.ComponentModel;

namespace Lanlavik.ComponentModel
{
    public enum UIFormProxyOpenerCategory
    {
        [Description("Toutes")]
        All = 0,
        [Description("Setup")]
        Setup = 1,
        [Description("Intégration continue")]
        ContinuousIntegration = 2,
        [Description("Ignorée")]
        Ignored = 5,
        CallerParam = All,
        MustProvideContextOnly = 6,
        RepositoryBased = 7,
    }
}
