/*
 * Chooses one or several reports per package; each value has an alias.
 */
namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    internal enum HowManyReportsPerPackage
    {
        Several,
        OnlyOne,
        AllInOne = Several,
        One = OnlyOne
    }
}
