/*
 * Lists why a form was not produced; zero means the reason is unknown.
 */
namespace Lanlavik.Reporting.Data.Behaviors
{
    public enum FormNotGeneratedReason
    {
        Unknown = 0,

        NoOccurrence,

        FormCondition

    }
}
