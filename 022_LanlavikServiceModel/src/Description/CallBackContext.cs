/*
 * Context type for callbacks, adding nothing to the ContextBase store.
 */
namespace Lanlavik.ServiceModel.Description
{
    internal class CallBackContext : ContextBase
    {
    }
}
