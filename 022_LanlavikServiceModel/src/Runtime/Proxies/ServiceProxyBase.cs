/*
 * Wraps a WCF channel for TInterface in a proxy that builds its channel factory and channel on
 * demand and runs the per-call hooks inherited from ProxyBase. The constructor creates the channel
 * at once. CreateChannel wires a message inspector that shares a fresh state dictionary with the
 * proxy, notifies the ServiceProvider, and replaces this proxy's entry in
 * ServiceProxyAndChannelWeakReference. BeforeCall and AfterCall reopen and close the channel
 * around each call when CloseAfterCall is set. OnExceptionCall rebuilds the channel and asks for a
 * second attempt, while OnExceptionSecondCall maps transport failures to more specific exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ServiceModel.Configuration.Internal;
using Lanlavik.ServiceModel.Dispatcher;
using Lanlavik.ServiceModel.Runtime;

namespace Lanlavik.ServiceModel.Runtime.Proxies {
	/// <summary>
	/// Base class for your WCF Proxy usable class (example : to create a web services proxy)
	/// </summary>
	/// <typeparam name="TInterface">Interface which is to be implemented on your WCF Proxy class</typeparam>
	public class ServiceProxyBase<TInterface> : ProxyBase<TInterface>, IServiceProxyBase, IDisposable where TInterface : class {

		/// <summary>
		/// ServiceProxy will create a new ProxyWeakReference at each call. This is the (bool) switch to disable this option (may slow performances).
		/// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
		static public bool KeepProxyWeakReferences = true;

		/// <summary>
		/// The factory and channel are replaced together on every CreateChannel, and each channel
		/// belongs to the factory stored beside it.
		/// </summary>
		private ChannelFactory<TInterface> _channelFactory;
		private TInterface _channel;
		/// <summary>
		/// Returns null only before a channel exists. Otherwise it casts the typed channel, which
		/// the factory creates as an IClientChannel.
		/// </summary>
		private IClientChannel InnerChannel {
			get {
				if (_channel != null) {
					return (IClientChannel)(_channel);
				}
				else {
					return null;
				}
			}
		}

		protected override TInterface InnerInterface {
			get {
				return _channel;
			}
		}
		/// <summary>
		/// Set from the endpoint address in CreateChannel. It is passed to
		/// ApplicationHost.CheckService after a failed call and written into the Faulted trace.
		/// </summary>
		private string _addressService = string.Empty;
		private readonly string _wcfFileConfig = string.Empty;

		private Lanlavik.ServiceModel.Configuration.Internal.ApplicationHost _applicationHostBase;
		private readonly string _endpointConfigurationName;
		private readonly ClientContextBase _context;
		private ServiceProvider _serviceProvider;

		private ServiceProxyAndChannelWeakReference _weakRef;

		/// <summary>
		/// This is the same dictionary instance the current inspector fills. CreateChannel replaces
		/// it, so AfterCall always hands over the state belonging to the current channel.
		/// </summary>
		internal Dictionary<string, object> CustomOperationContextState;

		/// <param name="endpointConfigurationName">Name of the Endpoint Named on your configuration file</param>
		public ServiceProxyBase(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) {

			_endpointConfigurationName = endpointConfigurationName;
			_context = context;
			_serviceProvider = serviceProvider;
			_wcfFileConfig = wcfFileConfig;

			// CreateChannel calls _serviceProvider.OnCreateChannel directly, so serviceProvider
			// has to be non-null for construction to succeed.
			CreateChannel();
		}

		/// <summary>
		/// When CloseAfterCall is set, AfterCall closes the factory. The next call then finds it
		/// not Opened and builds a new factory and channel here, before the provider is told about
		/// the call.
		/// </summary>
		public override void BeforeCall(string methodName) {
			if (this.CloseAfterCall) {
				if (_channelFactory == null) {
					this.CreateChannel();
				}
				else if (_channelFactory.State != CommunicationState.Opened) {
					this.CreateChannel();
				}
			}
			if (_serviceProvider != null) {
				_serviceProvider.OnBeforeCall(_channelFactory.Endpoint.Contract.Name, methodName, _channelFactory.Endpoint);
			}
		}

		public override void AfterCall(string methodName) {
			if (_serviceProvider != null) {
				// The provider reads the state before Close, while the dictionary still holds what
				// the inspector collected for this call.
				_serviceProvider.OnAfterCall(CustomOperationContextState);
			}
			if (this.CloseAfterCall) {
				this.Close();
			}
		}

		/// <summary>
		/// Returning false means no retry. Returning true means the channel has been replaced and
		/// the call may be attempted again. In debug mode the exception is traced unless logging is
		/// disabled. The only exception is one whose type is exactly CommunicationException with a
		/// PipeException or SocketException inner, which is traced only when the trace level is at
		/// least Warning.
		/// </summary>
		public override bool OnExceptionCall(Exception ex) {
			if (HasToRetrySecondCallOnFirstException(ex) == false) {
				if (!IsLogOnExceptionDisabled) {
					Diagnostics.Trace.Write(ex, "OnExceptionCall", Diagnostics.TraceLevel.Error);
				}
				return false;
			}
			// Records whether the exception was traced, so the channel state is traced with it
			// further down.
			bool debugLog = false;
			if (ServiceParametersBase.Parameters.IsDebugMode) {
				if (!IsLogOnExceptionDisabled) {
					if (ex != null && ex.GetType() == typeof(System.ServiceModel.CommunicationException)) {
						if (ex.InnerException != null && (ex.InnerException.GetType() == typeof(System.IO.PipeException) || ex.InnerException.GetType() == typeof(System.Net.Sockets.SocketException))) {
							if (Diagnostics.Trace.CurrentTraceLevel >= Diagnostics.TraceLevel.Warning) {
								debugLog = true;
								Diagnostics.Trace.Write(ex, "OnExceptionCall", Diagnostics.TraceLevel.Error);
							}
						}
						else {
							debugLog = true;
							Diagnostics.Trace.Write(ex, "OnExceptionCall", Diagnostics.TraceLevel.Error);
						}
					}
					else {
						debugLog = true;
						Diagnostics.Trace.Write(ex, "OnExceptionCall", Diagnostics.TraceLevel.Error);
					}
				}
			}
			if (_serviceProvider != null) {
				_serviceProvider.OnExceptionCall(ex);
			}

			ICommunicationObject inner = InnerChannel;
			try {

				if (debugLog) {
					Diagnostics.Trace.WriteLine("ServiceProxy.State was '" + inner.State + "' (OnExceptionCall)", Diagnostics.TraceLevel.Error);
				}
				// Close on a faulted channel throws, so a faulted channel is aborted instead. Any
				// failure during Close also falls back to Abort.
				if (inner.State != System.ServiceModel.CommunicationState.Faulted) {
					inner.Close();
				}
				else {
					inner.Abort();
				}
			}
			catch (Exception) {
				inner.Abort();
			}
			if (_applicationHostBase != null) {
				_applicationHostBase.CheckService(_addressService);
			}
			// Closing the old factory and building a new one also re-registers the weak reference,
			// so the second attempt runs on a fresh channel.
			Close();
			CreateChannel();
			return true;
		}

		/// <summary>
		/// Only a TimeoutException consults the setting. A false or null setting gives false,
		/// because GetValueOrDefault returns false for null, and true gives true. Every other
		/// exception type returns true.
		/// </summary>
		private static bool HasToRetrySecondCallOnFirstException(Exception ex) {
			if (ex is TimeoutException) {
				bool? retryServiceCallOnTimeoutException = Lanlavik.Configuration.SetupParameters.Default.Client.RetryServiceCallOnTimeoutException;
				if (retryServiceCallOnTimeoutException == false) {
					return false;
				}
				else {
					return retryServiceCallOnTimeoutException.GetValueOrDefault();
				}
			}
			return true;
		}

		/// <summary>
		/// Either throws a more specific exception or returns normally, leaving the caller to
		/// handle the original exception. Every branch requires a non-null InnerException.
		/// </summary>
		public override void OnExceptionSecondCall(Exception ex) {
			if (!IsLogOnExceptionDisabled) {
				Diagnostics.Trace.Write(ex, "OnExceptionSecondCall", Diagnostics.TraceLevel.Error);
			}
			if (ex.InnerException != null) {
				if (ex.InnerException is System.OutOfMemoryException) {
					throw new QuotaExceededException(ex.Message, ex.InnerException);
				}
				if (ex.InnerException is System.ServiceModel.QuotaExceededException) {
					throw ex.InnerException;
				}
				if (ex is System.ServiceModel.CommunicationException) {
					if (ex.InnerException is System.IO.PipeException) {
						// The choice rests only on the pipe exception's message text containing
						// both substrings of each pair.
						if (ex.InnerException.Message.Contains("109") && ex.InnerException.Message.Contains("0x6d")) {
							throw new System.Runtime.Serialization.SerializationException("Serialization problem WCF Message: Check the input and return parameters", ex.InnerException);
						}
						if (ex.InnerException.Message.Contains("232") && ex.InnerException.Message.Contains("0xe8")) {
							throw new QuotaExceededException(ex.Message, ex.InnerException);
						}
					}
					else if (
						(ex.InnerException != null && ex.InnerException is System.Net.Sockets.SocketException && (ex.InnerException as System.Net.Sockets.SocketException).ErrorCode == 10054)
						|| (ex.InnerException.InnerException != null && ex.InnerException.InnerException.InnerException != null && ex.InnerException.InnerException.InnerException is System.Net.Sockets.SocketException)
						) {
						// Reached when the inner exception is a SocketException with ErrorCode
						// 10054, or when the exception two levels below the inner one is any
						// SocketException.
						throw new QuotaExceededException(ex.Message, ex.InnerException);
					}
					else if (ex.InnerException is System.Net.WebException) {
						System.Net.WebException webException = (ex.InnerException as System.Net.WebException);
						// A keep-alive failure or an HTTP response with status
						// RequestEntityTooLarge is reported as a quota problem.
						if (webException.Status == System.Net.WebExceptionStatus.KeepAliveFailure || (webException.Response is System.Net.HttpWebResponse && (webException.Response as System.Net.HttpWebResponse).StatusCode == System.Net.HttpStatusCode.RequestEntityTooLarge)) {
							throw new QuotaExceededException(ex.Message, ex.InnerException);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only FaultException&lt;ApplicationFault&gt; is handled, and any other fault is ignored
		/// here. The message joins the reason, the fault code name through the "Main.UniqueId"
		/// resource, and the origin type, message, date and stack trace from the detail.
		/// _serviceProvider is used without a null check.
		/// </summary>
		public override void OnFaultException(System.ServiceModel.FaultException ex) {
			FaultException<ApplicationFault> faultEx = ex as FaultException<ApplicationFault>;
			if (faultEx != null) {
				string strs = faultEx.Reason + " \n";
				strs = strs + FrameworkResources.Instance.GetString("Main.UniqueId", faultEx.Code.Name) + "\n";
				strs = strs + "Original Exception Type : " + faultEx.Detail.OrigineExceptionType + "\n";
				strs = strs + "Original Exception Message :  " + faultEx.Detail.OrigineExceptionMessage + "\n";
				strs = strs + "Original Exception Time : " + faultEx.Detail.OrigineDate + "\n";
				strs = strs + "Original StackTrace : " + faultEx.Detail.OrigineStackTrace;
				this._serviceProvider.DoUnhandledServiceException(new UnhandledServiceException(strs, faultEx));
			}
		}

		/// <summary>
		/// Concatenates the contract namespace and name with no separator between them. For
		/// example, namespace "ns/", contract "IOrders" and action "Get" give "ns/IOrders/Get". An
		/// unknown action gives an empty string.
		/// </summary>
		private static string GetActionHeaderUri(ChannelFactory cf, string actionName) {
			OperationDescription oDesc = cf.Endpoint.Contract.Operations.Find(actionName);
			if (oDesc != null) {
				return oDesc.DeclaringContract.Namespace + oDesc.DeclaringContract.Name + "/" + actionName;
			}
			return "";
		}

		/// <summary>
		/// The inspector is added to the endpoint behaviors before the factory creates its channel,
		/// so it is part of that channel's runtime.
		/// </summary>
		private void CreateChannel() {
			_channelFactory = new CustomChannelFactory<TInterface>(_endpointConfigurationName, _wcfFileConfig, _serviceProvider);
			ClientMessageInspector inspector = new ClientMessageInspector {
				Context = _context
			};
			var customOperationContextState = new Dictionary<string, object>();
			this.CustomOperationContextState = customOperationContextState;
			inspector.CustomOperationContextState = customOperationContextState;
			_channelFactory.Endpoint.Behaviors.Add(inspector);
			_addressService = _channelFactory.Endpoint.Address.ToString();

			this.OnCreateChannel(_channelFactory);
			TInterface channel = _channelFactory.CreateChannel();

			if (ServiceParametersBase.Parameters.IsDebugMode) {
				ICommunicationObject comm = channel as ICommunicationObject;
				if (comm != null) {
					// Subscribed only in debug mode, and only traces a warning. It does not
					// rebuild the channel.
					comm.Faulted += Channel_Faulted;
				}
			}

			// Removing the previous entry keeps at most one registry entry per proxy. If
			// KeepProxyWeakReferences is switched off later, the last entry stays until Dispose.
			if (KeepProxyWeakReferences) {
				if (_weakRef != null) {
					ServiceProxyAndChannelWeakReference.Remove(_weakRef);
					_weakRef = null;
				}
				_weakRef = new ServiceProxyAndChannelWeakReference {
					ChannelType = typeof(TInterface),
					ChannelFactoryWeakReference = new WeakReference<ChannelFactory>(_channelFactory),
					ChannelWeakReference = new WeakReference(channel),
					ProxyWeakReference = new WeakReference<IServiceProxyBase>(this)
				};
				ServiceProxyAndChannelWeakReference.Add(_weakRef);
			}
			_channel = channel;
		}

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		private void OnCreateChannel(ChannelFactory channelFactory) {
			_serviceProvider.OnCreateChannel(channelFactory);
			if (ProxyBase.CloseNetTcpChannelsAfterCall) {
				CloseAfterCall = IsNetTcpEndPoint(channelFactory) && IsTransfertModeBuffered(channelFactory);
			}
		}

		/// <summary>
		/// Any null along the chain gives false. The scheme comparison ignores case.
		/// </summary>
		private static bool IsNetTcpEndPoint(ChannelFactory channelFactory) {
			return
				channelFactory != null
				&& channelFactory.Endpoint != null
				&& channelFactory.Endpoint.Address != null
				&& channelFactory.Endpoint.Address.Uri != null
				&& channelFactory.Endpoint.Address.Uri.Scheme != null
				&& channelFactory.Endpoint.Address.Uri.Scheme.Equals(Uri.UriSchemeNetTcp, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns true for a null factory, endpoint or binding, and for any binding that is
		/// neither CustomBinding nor NetTcpBinding. A CustomBinding counts as buffered unless one
		/// of its connection-oriented transport elements uses another transfer mode.
		/// </summary>
		private static bool IsTransfertModeBuffered(ChannelFactory channelFactory) {
			bool ret = true;
			if (channelFactory != null && channelFactory.Endpoint != null && channelFactory.Endpoint.Binding != null) {
				if (channelFactory.Endpoint.Binding is CustomBinding) {
					return false == (((CustomBinding)channelFactory.Endpoint.Binding).Elements.Any(elt => elt is ConnectionOrientedTransportBindingElement && ((ConnectionOrientedTransportBindingElement)elt).TransferMode != TransferMode.Buffered));
				}
				else if (channelFactory.Endpoint.Binding is NetTcpBinding) {
					return ((NetTcpBinding)channelFactory.Endpoint.Binding).TransferMode == TransferMode.Buffered;
				}
			}
			return ret;
		}

		private void Channel_Faulted(object sender, EventArgs e) {
			Diagnostics.Trace.WriteLine(
				string.Format(System.Globalization.CultureInfo.InvariantCulture,
				"ServiceProxy.State became 'Faulted' for EndPoint named '{0}' on Address '{1}'.",
				_endpointConfigurationName ?? string.Empty, _addressService ?? string.Empty),
				Diagnostics.TraceLevel.Warning);
		}

		public ClientCredentials ClientCredentials {
			get { return this._channelFactory.Credentials; }
		}

		public ServiceEndpoint Endpoint {
			get { return this._channelFactory.Endpoint; }
		}

		/// <summary>
		/// Prefers the channel's state, then the factory's, and reports Closed when neither exists.
		/// </summary>
		public CommunicationState State {
			get {
				IClientChannel channel = this.InnerChannel;
				if (channel != null) {
					return channel.State;
				}
				else if (this._channelFactory != null) {
					return this._channelFactory.State;
				}
				else {
					return CommunicationState.Closed;
				}
			}
		}

		public void Abort() {
			((ICommunicationObject)(this._channelFactory)).Abort();
		}

		/// <summary>
		/// Closing the factory also closes the channels it created. _channel is kept, so State
		/// still reports the closed channel. A faulted factory, or a failing Close, is aborted
		/// instead.
		/// </summary>
		public void Close() {
			try {
				if (this._channelFactory.State != CommunicationState.Faulted) {
					this._channelFactory.Close();
				}
				else {
					this._channelFactory.Abort();
				}
			}
			catch (Exception) {
				this._channelFactory.Abort();
			}
		}

		public void Open() {
			((ICommunicationObject)(this._channelFactory)).Open();
		}

		public ServiceProvider ServiceProvider {
			get {
				return this._serviceProvider;
			}
		}

		public Lanlavik.ServiceModel.Configuration.Internal.ApplicationHost ApplicationHost {
			get {
				return this._applicationHostBase;
			}
			set {
				this._applicationHostBase = value;
			}
		}

		#region IDisposable Members

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the disposing path does any work: it closes the factory and removes this proxy from
		/// the registry.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				Close();
				if (_weakRef != null) {
					ServiceProxyAndChannelWeakReference.Remove(_weakRef);
					_weakRef = null;
				}
			}
		}


		#endregion

	}
}
