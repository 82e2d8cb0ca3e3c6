/*
 * Names four WCF binding kinds, spelled like their configuration element names.
 */
namespace Lanlavik.ServiceModel.Configuration
{
    internal enum BindingType
    {
        netNamedPipeBinding,
        netTcpBinding,
        basicHttpBinding,
        webHttpBinding,
    }
}
