/*
 * Tells server from client; Server is zero, the default value.
 */
namespace Lanlavik.ServiceModel.Configuration
{
    public enum Side
    {
        Server,
        Client
    }
}
