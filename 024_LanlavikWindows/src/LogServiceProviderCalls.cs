/*
 * Logs each completed service call of a ServiceProvider as a tab-separated line appended to a log
 * file. OnRegister writes the header when the file is new, builds the per-session line template
 * and writes a Start line; AfterCall writes a Call line; OnUnRegister writes an End line with the
 * session length. OnRegister must run before any AfterCall, since the template and the provider
 * that supplies the sizes are only set there.
 */
using System;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.Windows
{
	public sealed class LogServiceProviderCalls : IServiceProviderCallEvents
	{
		private readonly string _logFilePath;
		private readonly string _idName;
		/// <summary>
		/// Thread that created the logger; writes requested from any other thread are posted to the
		/// application dispatcher.
		/// </summary>
		private readonly int _idOwnerThread = -1;
		/// <summary>
		/// Running line number written into the Num column; incremented after each line is written.
		/// </summary>
		private int _numLine = 0;
		private DateTime _statTimeRegister;
		private ServiceProvider _serviceProvider;
		/// <summary>
		/// Composite format template: {0}-{3} and {4}-{12} are filled per line, while IdName, start
		/// time, latency and application details are fixed into it at registration, giving the same
		/// 21 columns as the header.
		/// </summary>
		private string _lineValue;

		public LogServiceProviderCalls(string idName, string logFilePath)
		{
			_idName = idName == null ? "" : idName;
			_logFilePath = logFilePath;
			_idOwnerThread = Thread.CurrentThread.ManagedThreadId;
		}
		private void InternalWriteLine(string line)
		{
			using (StreamWriter sw = new StreamWriter(_logFilePath, true))
				sw.WriteLine(line);
			_numLine++;
		}
		public void WriteLine(string line)
		{
			// BeginInvoke is asynchronous, so a line requested from another thread is appended
			// later, after this method has returned.
			if (_idOwnerThread == Thread.CurrentThread.ManagedThreadId)
				InternalWriteLine(line);
			else ApplicationBase.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(
				delegate()
				{
					InternalWriteLine(line);
				}));
		}

		String BuildLine(string nature, int lineNumber, int nbCall, int threadId, string time, string serviceName, string methodName, string protocol, string hostAddress,
											   string fullAddress, int elapsedTime, long sizeRequest, long sizeResponse)
		{
			return string.Format(CultureInfo.InvariantCulture, _lineValue, nature, lineNumber, nbCall, threadId, time, serviceName, methodName, protocol, hostAddress,
											   fullAddress, elapsedTime, sizeRequest, sizeResponse);
		}
		void LogInformations(CallDescription serviceInfos)
		{
			// The port is omitted when the URI reports -1; sizes are read from the registered
			// provider at logging time, not from the call description.
			WriteLine(BuildLine("Call", _numLine, serviceInfos.NumCall, Thread.CurrentThread.ManagedThreadId, DateTime.Now.ToLocalTime().ToString(CultureInfo.CurrentCulture), serviceInfos.ServiceName, serviceInfos.MethodName, serviceInfos.EndPoint.Address.Uri.Scheme.ToString(),
																					 serviceInfos.EndPoint.Address.Uri.Host + (serviceInfos.EndPoint.Address.Uri.Port == -1 ? "" : serviceInfos.EndPoint.Address.Uri.Port.ToString(CultureInfo.InvariantCulture)),
																					 serviceInfos.EndPoint.Address.ToString(), Convert.ToInt32(serviceInfos.Watch.ElapsedMilliseconds), 
																					 _serviceProvider.SizeRequest, _serviceProvider.SizeResponse));
		}
		#region IServiceProviderCallEvents Members

		void IServiceProviderCallEvents.OnRegister(ServiceProvider owner)
		{
			_statTimeRegister = DateTime.Now;
			_serviceProvider = owner;
			// Checked before opening, because opening in append mode creates the file; the header
			// is therefore written only to a new file.
			bool fappend = File.Exists(_logFilePath);
			using (StreamWriter sw = new StreamWriter(_logFilePath, true))
			{
				if (!fappend)
					sw.WriteLine("Nature\tNum\tNbCall\tThreadId\tIdName\tStartTime\tTime\tServiceName\tMethodName\tProtocol\tHostAddress\tFullAddress\tElapsedTime(ms)\tSimulateLatencyTime(ms)\tSizeRequest\tSizeResponse\tApplicationName\tApplicationVersion\tApplicationVersionBaseMin\tApplicationVersionBaseMax\tVersionLanlavikNet");
				_lineValue = "{0}\t{1}\t{2}\t{3}\t" + _idName + "\t" + DateTime.Now.ToLocalTime() + "\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t" + _serviceProvider.LatencyTime.ToString(CultureInfo.InvariantCulture) +
							 "\t{11}\t{12}\t" +
							 ConfigDeployment.ApplicationInformations.ApplicationName + "\t" + ConfigDeployment.ApplicationInformations.Version + "\t" +
							 ConfigDeployment.ApplicationInformations.VersionBaseMin + "\t" + ConfigDeployment.ApplicationInformations.VersionBaseMax + "\t" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
				sw.WriteLine(BuildLine("Start", _numLine++, 0, _idOwnerThread, DateTime.Now.ToLocalTime().ToString(CultureInfo.CurrentCulture), "", "", "", "", "", 0, 0, 0));
			}
		}

		void IServiceProviderCallEvents.OnUnRegister()
		{
			DateTime dt = DateTime.Now;
			// Milliseconds between registration and now; Convert.ToInt32 rounds it and throws
			// OverflowException past about 24.8 days.
			double elapsed = new TimeSpan(dt.Ticks - _statTimeRegister.Ticks).TotalMilliseconds;

			using (StreamWriter sw = new StreamWriter(_logFilePath, true))
				sw.WriteLine(BuildLine("End", _numLine++, 0, _idOwnerThread, DateTime.Now.ToLocalTime().ToString(CultureInfo.CurrentCulture), "", "", "", "", "", Convert.ToInt32(elapsed), 0, 0));
		}

		void IServiceProviderCallEvents.BeforeCall(CallDescription serviceInfos)
		{
		}

		void IServiceProviderCallEvents.AfterCall(CallDescription serviceInfos)
		{
			LogInformations(serviceInfos);
		}

		void IServiceProviderCallEvents.OnCreateChannel(ChannelFactory channel)
		{
		}

		#endregion
	}
}
