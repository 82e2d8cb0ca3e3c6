/*
 * Lists the kinds of update package; no member has an explicit number, so reordering them changes
 * their values.
 */
namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// Kind of an update package.
    /// </summary>
    public enum SetupPackageType
    {
        StandardPackage,
        CoherenceList,
        Patch,
        Params,
        Update,
        ConfigurationUpdate,
        OnlyManifestUpdate,
        DataPackage,
        CustomisationPackage,
        Program,
        Test
    }
}
