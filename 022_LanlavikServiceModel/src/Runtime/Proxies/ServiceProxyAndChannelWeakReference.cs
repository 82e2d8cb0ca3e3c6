/*
 * Keeps one process-wide registry of weak references to service proxies, their channel factories
 * and channels, so that every registered proxy still alive can be closed in one call. Add, Remove
 * and CloseAllChannels all take the same static lock. CloseAllChannels closes each proxy whose
 * weak target is still reachable. Entries whose proxy was collected are skipped, but they stay in
 * the list until Remove is called for them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Collections.ObjectModel;

namespace Lanlavik.ServiceModel.Runtime.Proxies {
	internal class ServiceProxyAndChannelWeakReference {
		public Type ChannelType;
		public WeakReference<ChannelFactory> ChannelFactoryWeakReference;
		public WeakReference ChannelWeakReference;
		public WeakReference<IServiceProxyBase> ProxyWeakReference;

		static private readonly object ChannelsWeakReferencesLock = new object();
		static private readonly Collection<ServiceProxyAndChannelWeakReference> _channelsWeakReferences
			= new Collection<ServiceProxyAndChannelWeakReference>();

		/// <summary>
		/// Attention add with a lock
		/// </summary>
		static internal void Add(ServiceProxyAndChannelWeakReference serviceProxyAndChannelWeakReference) {
			lock (ChannelsWeakReferencesLock) {
				_channelsWeakReferences.Add(serviceProxyAndChannelWeakReference);
			}
		}

		/// <summary>
		/// Attention remove with a lock
		/// </summary>
		static internal void Remove(ServiceProxyAndChannelWeakReference serviceProxyAndChannelWeakReference) {
			lock (ChannelsWeakReferencesLock) {
				_channelsWeakReferences.Remove(serviceProxyAndChannelWeakReference);
			}
		}

		static internal void CloseAllChannels() {
			lock (ChannelsWeakReferencesLock) {
				IServiceProxyBase serviceProxy = null;
				foreach (var W in _channelsWeakReferences) {
					// The weak reference does not keep the proxy alive, so a proxy that has
					// already been collected is simply not closed.
					if (W.ProxyWeakReference.TryGetTarget(out serviceProxy)) {
						serviceProxy.Close();
					}
				}
			}
		}

	}
}
