namespace Lanlavik.Progiciel.Data.Domain
{
	/// <summary>
	/// The reference files an application database is copied from (IDomainInitialization, creation mode FromFiles):
	/// the data file and, optionally, the transaction log file, named relative to the server's data directory.
	/// </summary>
	public class DataBaseFiles
	{
		/// <summary>
		/// Name of the reference data file (.mdf); empty when there is nothing to copy.
		/// </summary>
		public string DataFileName { get; set; }

		/// <summary>
		/// Name of the reference log file (.ldf); empty when only the data file is copied.
		/// </summary>
		public string LogFileName { get; set; }
	}
}
