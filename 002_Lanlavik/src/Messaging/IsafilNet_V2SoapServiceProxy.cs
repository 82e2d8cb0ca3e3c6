/*
 * Client proxy for the IsafilNet_V2Soap contract, built on ServiceProviderHelper.
 */
namespace Lanlavik.Messaging
{
    public class IsafilNet_V2SoapServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IsafilNet_V2Soap>
    {
        public IsafilNet_V2SoapServiceProxy() {
        }
    }
}
