/*
 * Holds the single process-wide UserDirectoryFront and the tool administrator's login and
 * password. The password is computed once by a static initializer through SqlHelper.GetPassword. A
 * directory is installed either by loading a UserDirectoryBase type from an assembly in the
 * application base directory, which happens only when none is set yet, or by passing an instance,
 * which always replaces the current one.
 */
using Lanlavik.Data.SqlClient;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Represents UserDirectory manager for application
	/// </summary>
	public static class UserDirectoryManager
	{
		#region Fields
		/// <summary>
		/// This login is the same one MockUserDirectory registers for its root tool user.
		/// </summary>
		internal const string ToolRootLogin = "tools_admin";

		/// <summary>
		/// This runs during static initialization, so a failure in SqlHelper.GetPassword surfaces
		/// as a TypeInitializationException on first use of this class.
		/// </summary>
		internal static string ToolRootPassword = GetPassWordUD();

		private static string GetPassWordUD()
		{
			string dataBaseNameInWebConfig = "1829302";
			string loginName = "DEF";
			string passWord = "<TOOL_ROOT_SECRET>";

			return SqlHelper.GetPassword( dataBaseNameInWebConfig, loginName, passWord ).ToString();
		}

		/// <summary>
		/// Remains null until one of the LoadUserDirectoryService overloads runs.
		/// </summary>
		private static UserDirectoryFront _directoryService = null;

		/// <summary>
		/// Get current user directory front
		/// </summary>
		public static UserDirectoryFront DirectoryService
		{
			get { return _directoryService; }
			internal set { _directoryService = value; }
		}
		#endregion

		#region UserDirectoryManager Methods
		/// <summary>
		/// Loads a UserDirectoryService based on currently loaded AppDomain (UserDirectory service is required if not declared in app.config)
		/// </summary>
		/// <param name="assemblyName">Assembly name to load</param>
		/// <param name="userDirectoryServiceImplementationName">UserDirectory service to load</param>
		[SuppressMessage( "Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile" )]
		public static void LoadUserDirectoryService( string assemblyName, string userDirectoryServiceImplementationName )
		{
			// Only the first successful load counts. Later calls, even with a different assembly
			// or type name, leave the existing service in place.
			if ( DirectoryService == null )
			{
				// The file path is the base directory joined with assemblyName by a backslash. If
				// the type name is not found, GetType returns null and Activator.CreateInstance
				// throws.
				DirectoryService = new UserDirectoryFront( (UserDirectoryBase) Activator.CreateInstance( Assembly.LoadFile( AppDomain.CurrentDomain.BaseDirectory + "\\" + assemblyName ).GetType( userDirectoryServiceImplementationName ) ) );
			}
		}

		/// <summary>
		/// Load a UserDirectory service
		/// </summary>
		/// <param name="userDirectory">UserDirectory service to load</param>
		public static void LoadUserDirectoryService( UserDirectoryBase userDirectory )
		{
			// Unlike the reflective overload, this one replaces any service already loaded.
			DirectoryService = new UserDirectoryFront( userDirectory );
		}
		#endregion
	}
}
