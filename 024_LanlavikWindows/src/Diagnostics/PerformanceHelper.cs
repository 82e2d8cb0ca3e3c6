/*
 * Switches WPF's automatic RequerySuggested listening off or on by calling the internal
 * CommandManager event manager through reflection.
 */
using System.Reflection;
using System.Windows.Input;

namespace Lanlavik.Windows.Diagnostics
{
	internal static class PerformanceHelper
	{
		private static bool _noAutomaticRaiseRequerySuggested;

		/// <summary>
		/// Arrête ou relance l'écoute automatique de RequerySuggested par le CommandManager.
		/// </summary>
		public static bool NoAutomaticRaiseRequerySuggested
		{
			get
			{
				return _noAutomaticRaiseRequerySuggested;
			}
			set
			{
				// Only a real change calls the manager, so setting the same value twice does not
				// stop or start listening twice.
				if (value != _noAutomaticRaiseRequerySuggested)
				{
					_noAutomaticRaiseRequerySuggested = value;
					if (value)
					{
						CallEventManagerMethod("StopListening");
					}
					else
					{
						CallEventManagerMethod("StartListening");
					}
				}
			}
		}

		/// <summary>
		/// Looks up the nested RequerySuggestedEventManager type, gets its static CurrentManager
		/// instance and invokes the named non-public instance method on it with a single null
		/// argument.
		/// </summary>
		private static void CallEventManagerMethod(string methodName)
		{
			var assembly = typeof(CommandManager).Assembly;
			var type = assembly.GetType("System.Windows.Input.CommandManager+RequerySuggestedEventManager");
			var currentManagerProperty = type.GetProperty("CurrentManager", BindingFlags.NonPublic | BindingFlags.Static);
			var methodInfo = type.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);

			object result = currentManagerProperty.GetValue(null, null);
			methodInfo.Invoke(result, new object[1]);
		}
	}
}
