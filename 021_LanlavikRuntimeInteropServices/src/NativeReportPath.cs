using System.IO;
using Lanlavik.IO;

namespace Lanlavik.Runtime.InteropServices
{
	public static class NativeReportPath
	{
		public static string DefaultNativeReportDllPath
		{
			get
			{
				var currentAssemblyPath = PathUtils.GetCurrentAssemblyPath();
				string reportDll = Path.Combine(currentAssemblyPath, "NativeReport.dll");
				return reportDll;
			}
		}

		private static string _nativeReportDllPath = DefaultNativeReportDllPath;
		/// <summary>
		/// DllName wins when it is set and the file exists, with relative names resolved against
		/// the assembly folder: "Gestion.dll" becomes "&lt;assembly folder&gt;\Gestion.dll".
		/// Otherwise the result is the assigned path, NativeReport.dll beside the assembly by default.
		/// </summary>
		public static string NativeReportDllPath
		{
			get
			{
				var nativeReportDllPath = _nativeReportDllPath;
				if (!string.IsNullOrEmpty(NativeFormManagers.DllName))
				{
					nativeReportDllPath = NativeFormManagers.DllName;
					if (!Path.IsPathRooted(nativeReportDllPath))
					{
						var currentAssemblyPath = PathUtils.GetCurrentAssemblyPath();
						nativeReportDllPath = Path.Combine(currentAssemblyPath, nativeReportDllPath);
					}
					if (!File.Exists(nativeReportDllPath))
						nativeReportDllPath = _nativeReportDllPath;
				}
				return nativeReportDllPath;
			}
			set { _nativeReportDllPath = value; }
		}
	}
}
