/*
 * Lists three transports, named pipes, TCP and HTTP; NetNamedPipe is zero.
 */
namespace Lanlavik.ServiceModel.Description
{
    public enum Protocol
    {
        NetNamedPipe,
        NetTcp,
        Http,
    }
}
