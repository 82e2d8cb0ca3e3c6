/*
 * Declares a single parameterless Refresh method.
 */
namespace Lanlavik.ComponentModel
{
    public interface IRefreshableObject
    {
        //Methodes
        void Refresh();
    }
}
