/*
 * Declares one parameterless OnInitialized callback that returns nothing.
 */
namespace Lanlavik.ComponentModel
{
    public interface INotifyInitialized
    {
        void OnInitialized();
    }
}
