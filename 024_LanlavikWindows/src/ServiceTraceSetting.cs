using System;
using System.IO;
using Lanlavik.Configuration;
using System.Diagnostics;

namespace Lanlavik.Windows
{
	/// <summary>
	/// Cette classe effectue les paramétrages du service trace à partir du path présent dans la command line.
	/// </summary>
	public static class ServiceTraceSetting
	{
		/// <summary>
		/// kind of flag in command line , to active tracing Wcf
		/// </summary>
        private const string _serviceTraceFlag = "ServiceTrace";


		/// <summary>
		/// If no path is define , then Log File will be created in ApplicationParamsDirectoryPath
		/// </summary>
        private const string _defaultLogFileName = "app_messages.svclog" ;

		/// <summary>
        /// Get a boolean to active or not tracing Wcf. Return False if a flag value is not found
		/// </summary>
		public static bool IsActiveServiceTrace
		{
            get{
					// Any non-empty flag value turns tracing on, whether it is a path or the word
					// "true"; an absent or empty flag leaves it off.
					var servicePath = CommandLineHelper.GetValueFlag(_serviceTraceFlag,string.Empty);
					return !string.IsNullOrEmpty(servicePath);				
            		}
         }

        /// <summary>
        /// Get the flag value to define log file name. Return a empty string if not define.
        /// </summary>
        public static string ServiceTraceLogFile
        {
            get
            {
                if (IsActiveServiceTrace)
                {
                    var servicePath = CommandLineHelper.GetValueFlag(_serviceTraceFlag,string.Empty);

                    // The comparison ignores case, so "true", "True" and "TRUE" all select the
                    // default file name under the application parameters directory instead of
                    // being read as a relative path.
                    if(servicePath.ToUpper() == "TRUE")
                    {
                        servicePath = Path.Combine(SetupParameters.Default.Client.ApplicationParamsDirectoryPath,
                                                   _defaultLogFileName);
                    }

                    if (!string.IsNullOrEmpty(servicePath))
                    {
                        // A relative path is resolved against the current working directory, for
                        // example "logs\a.svclog" becomes the full path under the folder the
                        // process was started from.
                        servicePath = Path.GetFullPath(servicePath);
                    }
                    else
                    {
                        // Unreachable in practice, because IsActiveServiceTrace already required a
                        // non-empty value; it only guards against the flag reading differently
                        // between the two calls.
                        Trace.WriteLine("Les traces Wcf sont activées, mais aucun chemin de log n'est spécifié.");
                    }

                    return servicePath;
                }

                // Callers get an empty string, never null, when tracing is off.
                return string.Empty;
                
            }
        }                      
	}
}
