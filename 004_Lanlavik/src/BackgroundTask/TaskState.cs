/*
 * Two states of a background task; Stopped is 0, the default.
 */
namespace Lanlavik.BackgroundTask
{
    public enum TaskState
    {
        Stopped = 0,
        Started = 1
    }
}
