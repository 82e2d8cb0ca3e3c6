/*
 * Call kinds Event, Method and Command; WeakEvent is the same value as Event.
 */
namespace Lanlavik.Diagnostics
{
    public enum CallType
    {
        Event,
        Method,
        Command,
        WeakEvent = Event,
    }
}
