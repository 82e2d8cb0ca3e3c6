namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// The parameters of a lookup module that takes none (e.g. the days of the week): an empty entity.
    /// </summary>
    public class LookupModuleEmptyParam
    {
    }
}
