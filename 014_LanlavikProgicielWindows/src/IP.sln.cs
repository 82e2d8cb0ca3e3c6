/*
 * Reacts to a service-call exception by offering, at most once per process, to run a local helper
 * executable that checks the Windows services. TryHandleServiceException wraps
 * HandleServiceException, which filters on the application state and the session type. It then
 * asks IsRestartLocalServicesNecessary whether the exception is a local named-pipe endpoint
 * failure or a known server-side fault, and whether a related service is stopped. A static flag
 * guarded by the lock object is cleared on the first qualifying exception, so every later call
 * returns false at once.
 */
#define CODE_ANALYSIS
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Progiciel.Windows
{
    internal static class WindowsServicesRestarerHelper
    {
        /// <summary>
        /// Cleared inside the lock on the first qualifying exception and never set back, so the
        /// dialog and the launcher run at most once per process.
        /// </summary>
        private static bool _hasNeverTryToRestartServices = true;
        /// <summary>
        /// Relative path, so File.Exists resolves it against the process's current working
        /// directory.
        /// </summary>
        private const string _starterExeFilePath = "IW.StartWindowsServices.Application.exe";

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static bool TryHandleServiceException(Exception originalException, Application application)
        {
            try
            {
                return HandleServiceException(originalException, application);
            }
            catch (Exception ex)
            {
                Lanlavik.Diagnostics.Trace.Write(ex, "TryHandleServiceException");
            }
            return false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static bool HandleServiceException(Exception originalException, Application application)
        {
            // Null arguments or an attempt already made end the handling at once, without querying
            // any service.
            if (originalException == null || application == null || !_hasNeverTryToRestartServices)
            {
                return false;
            }

            // On ne vérifie pas si les services sont installés

            if (IsRestartLocalServicesNecessary(originalException))
            {
                // Non-visual applications and trace mode stop here, because the next steps show a
                // warning dialog.
                bool isAppObject = (application.IsVisualApplication && Lanlavik.Windows.DialogBox.IsTraceMode == false);
                if (isAppObject)
                {
                    var isRemoteAccess = Lanlavik.Windows.ApplicationBase.IsRemoteSession;
                    bool isTerminalServerInstalled = Lanlavik.Platform.OSHelper.IsTerminalServerInstalled;

                    // On ne fait rien dans le cas d'un accès distant par Remote Desktop sur un serveur Terminal sinon 1 utilisateur relance les services windows locaux
                    if ((!isTerminalServerInstalled || !isRemoteAccess) && _hasNeverTryToRestartServices)
                    {
                        lock (_tryRestartLocalServicesOnFirstException_lock)
                        {
                            // Checked again under the lock, so of concurrent callers that passed
                            // the outer check only one clears the flag and continues.
                            if (_hasNeverTryToRestartServices)
                            {
                                // Cleared before the file check and the dialog, so a missing
                                // launcher or a declined dialog still uses up the single attempt.
                                _hasNeverTryToRestartServices = false;
                                Lanlavik.Diagnostics.Trace.Write(originalException, "Original exception handled by WindowsServicesRestarerHelper.");

                                // try start 'IW.StartWindowsServices.Application.exe'
                                if (!string.IsNullOrWhiteSpace(_starterExeFilePath))
                                {
                                    if (!System.IO.File.Exists(_starterExeFilePath))
                                    {
                                        Lanlavik.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                            "Impossible de lancer l'utilitaire de vérification des services Windows locaux : le fichier est inexistant ('{0}')", _starterExeFilePath));
                                        return false;
                                    }

                                    System.Windows.MessageBoxResult userResult = Lanlavik.Windows.DialogBox.Warning(Lanlavik.FrameworkResources.Instance.GetString("Troubleshoot.Common.TroubleshootNtServicesMessageOnLocalServiceCallException"), System.Windows.MessageBoxButton.OK);

                                    // The dialog has only an OK button; OK or Yes starts the tool,
                                    // and any other result returns false.
                                    if (userResult == System.Windows.MessageBoxResult.OK || userResult == System.Windows.MessageBoxResult.Yes)
                                    {
                                        try
                                        {
                                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                                            process.StartInfo.FileName = _starterExeFilePath;
                                            process.StartInfo.UseShellExecute = true;
                                            process.Start();
                                            // Blocks the calling thread, while it still holds the
                                            // lock, until the launcher exits; the exit code is not
                                            // read.
                                            process.WaitForExit();
                                        }
                                        catch (Exception starterException)
                                        {
                                            Lanlavik.Diagnostics.Trace.Write(starterException, "WindowsServicesRestarerHelper : Exception on starting 'IW.StartWindowsServices.Application.exe'.");
                                            return false;
                                        }
                                        return true;
                                    }
                                    return false;
                                }
                            }
                        }
                    }
                }

            }
            return false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static bool IsRestartLocalServicesNecessary(Exception ex)
        {
            if (ex == null)
            {
                return false;
            }

            if (IsLocalEndpointNotFoundException(ex))
            {
                return HasAnyLanlavikServiceNotRunningAndAutoStartMode();
            }
            else
            {
                var unhandledServiceException = ex as Lanlavik.ServiceModel.UnhandledServiceException;
                if (unhandledServiceException != null && unhandledServiceException.InnerException != null)
                {
                    var innerExceptionAsFaultException = unhandledServiceException.InnerException as System.ServiceModel.FaultException<Lanlavik.ServiceModel.ApplicationFault>;
                    if (innerExceptionAsFaultException != null)
                    {
                        // Both the type and the message must be present, since both are compared
                        // below.
                        if (innerExceptionAsFaultException.Detail != null && innerExceptionAsFaultException.Detail.OrigineExceptionType != null && innerExceptionAsFaultException.Detail.OrigineExceptionMessage != null)
                        {
                            // Case :Can't open SQL Server, SQL Server Browser, anything else SQL
                            if (innerExceptionAsFaultException.Detail.OrigineExceptionType == "SqlHelperException" ||
                                innerExceptionAsFaultException.Detail.OrigineExceptionType == "SqlCriticalException" ||
                                innerExceptionAsFaultException.Detail.OrigineExceptionType == "SqlException")
                            {
                                // Example: type "SqlException", a message containing "error: 26",
                                // MSSQL$IP16 stopped and MSSQL$IP08R2 not installed gives true,
                                // because the missing service is null and skipped. The SQL type
                                // names compare case-sensitively.
                                if (innerExceptionAsFaultException.Detail.OrigineExceptionMessage.Contains("error: 0") ||
                                    innerExceptionAsFaultException.Detail.OrigineExceptionMessage.Contains("error: 26") ||
                                    innerExceptionAsFaultException.Detail.OrigineExceptionMessage.Contains("error: 40"))
                                {
                                    var serviceSql08R2 = GetService("MSSQL$IP08R2");
                                    var serviceSql16 = GetService("MSSQL$IP16");

                                    return new[] { serviceSql08R2, serviceSql16 }.Any(s => s != null && s.Status != System.ServiceProcess.ServiceControllerStatus.Running);
                                }
                            }

                            //Cas ou WCF arrive pas a appeler les fonctions dans la S@I
                            if (string.Equals(innerExceptionAsFaultException.Detail.OrigineExceptionType, "NoExternalApplicationFoundException", StringComparison.OrdinalIgnoreCase) ||
                                string.Equals(innerExceptionAsFaultException.Detail.OrigineExceptionType, "NoExternalApplicationRespondingException", StringComparison.OrdinalIgnoreCase))
                            {
                                // These origin types compare case-insensitively. An SQL fault
                                // whose message matches none of the codes falls through here and
                                // ends with false.
                                return HasAnyLanlavikServiceNotRunningAndAutoStartMode();
                            }


                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks InnerException recursively and returns the first EndpointNotFoundException, the
        /// exception itself included, or null when the chain ends.
        /// </summary>
        private static System.ServiceModel.EndpointNotFoundException GetEndpointNotFoundException(Exception ex)
        {
            if (ex is System.ServiceModel.EndpointNotFoundException)
            {
                return (System.ServiceModel.EndpointNotFoundException)ex;
            }
            else if (ex != null)
            {
                return GetEndpointNotFoundException(ex.InnerException);
            }
            return null;
        }

        private static bool IsLocalEndpointNotFoundException(Exception ex)
        {
            var endpointNotFoundException = GetEndpointNotFoundException(ex);
            return endpointNotFoundException != null && endpointNotFoundException.Message != null && endpointNotFoundException.Message.Contains("net.pipe://");
        }

        /// <summary>
        /// Returns true on the first non-running service whose start mode reads "Auto" in any case;
        /// a null start mode is skipped. Example: IS-A stopped in Manual and IS_B stopped in Auto
        /// gives true on IS_B; with no non-running service the result is false.
        /// </summary>
        private static bool HasAnyLanlavikServiceNotRunningAndAutoStartMode()
        {
            var lanlavikServices = GetLanlavikServices().Where(s => s.Status != System.ServiceProcess.ServiceControllerStatus.Running);
            if (lanlavikServices.Any())
            {
                foreach (var service in lanlavikServices)
                {
                    var serviceStartMode = Lanlavik.Windows.WindowsServicesNativeMethods.GetServiceStartMode(service.ServiceName);
                    if (serviceStartMode != null && serviceStartMode.Equals("Auto", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        private static System.ServiceProcess.ServiceController GetService(string serviceName)
        {
            // Exact, case-sensitive name match; returns null when no service has this name.
            return System.ServiceProcess.ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceName);
        }

        private static IEnumerable<System.ServiceProcess.ServiceController> GetLanlavikServices()
        {
            // Anchored and case-sensitive: matches names starting with IS- or IS_.
            var regex = new System.Text.RegularExpressions.Regex(@"^(IS-|IS_)");
            return System.ServiceProcess.ServiceController.GetServices().Where(s => regex.IsMatch(s.ServiceName));
        }

        /// <summary>
        /// Shared by all callers to serialize the one-time flag change and launch.
        /// </summary>
        private static readonly object _tryRestartLocalServicesOnFirstException_lock = new object();
    }
}
