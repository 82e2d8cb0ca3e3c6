/*
 * Internal creation hook that ObjectFactory calls on a description, passing the provider.
 */
namespace Lanlavik.ComponentModel.Internal
{
    internal interface IObjectFactory
    {
        object CreateInstance(IObjectProvider objectProvider);
    }
}
