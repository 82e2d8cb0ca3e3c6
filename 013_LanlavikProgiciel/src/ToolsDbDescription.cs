/*
 * Exposes the IP database schema through a static property that returns Instance of the generic
 * schema description base typed on SchemaIP.
 */
#pragma warning disable 1591

namespace Lanlavik.Progiciel
{
	internal class ToolsDbDescription : Lanlavik.ToolsDbDescriptionBase
	{
		#region Properties
		
		#region Bases de données

		/// <summary>
		/// Base de données unique IP.
		/// </summary>
		public static SchemaIP IP { get { return Lanlavik.Data.SqlClient.DataAccessSchemaDescriptionBase<SchemaIP>.Instance; } }
		
		#endregion
		
		#endregion
		
		#region Methods
		
		#region new
		#region Nouvelle ToolsDbDescription.
		
		/// <summary>
		/// Does nothing; IP is static, so reading it needs no instance.
		/// </summary>
		public ToolsDbDescription() { }
		
		#endregion
		#endregion
		
		#endregion
	}
}
