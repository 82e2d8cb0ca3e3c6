/*
 * Hosts a service by passing its type and base addresses unchanged to CustomServiceHost.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Lanlavik.ServiceModel.Activation
{
    internal class IisServiceHost : CustomServiceHost
    {
        public IisServiceHost(Type t, Uri[] baseAddresses) : base(t, baseAddresses)
        {
        }
    }
}
