/*
 * Two hosting kinds with pinned numeric values, zero and one.
 */
namespace Lanlavik.ServiceModel.Configuration
{
    public enum TypeHost
    {
        ServicesHostTools = 0,
        ServicesHostIIS = 1
    }
}
