/*
 * One read-only flag telling whether the implementer is still alive.
 */
namespace Lanlavik.ComponentModel
{
    public interface IIsAliveProvider
    {
        bool IsAlive { get; }
    }
}
