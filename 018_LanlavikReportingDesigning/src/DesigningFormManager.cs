using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.Reporting.Designing
{
	/// <summary>
	/// Points the native form managers at the default native report library path.
	/// </summary>
	public class DesigningFormManager : NativeFormManagersBase
	{
		#region NativeFormManagersBase members

		/// <summary>
		/// Nom de la dll mère contenant les DLL dont dépendent l'ensemble des Managers
		/// </summary>
		public override string DllName
		{
			get { return NativeReportPath.DefaultNativeReportDllPath; }
		}

		#endregion
	}
}
