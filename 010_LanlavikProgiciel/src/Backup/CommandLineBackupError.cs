using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Progiciel.Backup
{
	/// <summary>
	/// Error codes of the command line backup process.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
	[EnumDescription("Backup.CommandLine")]
	[DataContract]
	public enum CommandLineBackupError
	{
		/// <summary>
		/// Process terminated on error.
		/// </summary>
		[EnumValueDescription("TerminatedOnError", ResourcesSource.Default)]
		[EnumMember]
		TerminatedOnError = 1,

		/// <summary>
		/// Process canceled by the user.
		/// </summary>
		[EnumMember]
		[EnumValueDescription("CanceledByUser", ResourcesSource.Default)]
		CanceledByUser = 2,

		/// <summary>
		/// Process canceled by another process.
		/// </summary>
		[EnumValueDescription("CanceledByProcess", ResourcesSource.Default)]
		[EnumMember]
		CanceledByProcess = 3,

		/// <summary>
		/// Invalid location type argument.
		/// </summary>
		[EnumMember]
		[EnumValueDescription("LocationTypeArgsError", ResourcesSource.Default)]
		LocationTypeArgsError = 102,

		/// <summary>
		/// Invalid location path argument.
		/// </summary>
		[EnumMember]
		[EnumValueDescription("LocationPathArgsError", ResourcesSource.Default)]
		LocationPathArgsError = 103,

		/// <summary>
		/// Invalid web location type argument.
		/// </summary>
		[EnumValueDescription("WebLocationTypeArgsError", ResourcesSource.Default)]
		[EnumMember]
		WebLocationTypeArgsError = 104,

		/// <summary>
		/// Error on recorded locations.
		/// </summary>
		[EnumValueDescription("LocationsRecordedError", ResourcesSource.Default)]
		[EnumMember]
		LocationsRecordedError = 105,

		/// <summary>
		/// Error on the location used to store the backup.
		/// </summary>
		[EnumValueDescription("LocationUseToStoreError", ResourcesSource.Default)]
		[EnumMember]
		LocationUseToStoreError = 201,

		/// <summary>
		/// Invalid SQL instance argument.
		/// </summary>
		[EnumValueDescription("SqlInstanceToUseArgsError", ResourcesSource.Default)]
		[EnumMember]
		SqlInstanceToUseArgsError = 401,

		/// <summary>
		/// Invalid backup file argument.
		/// </summary>
		[EnumValueDescription("BackupFileToResearchArgsError", ResourcesSource.Default)]
		[EnumMember]
		BackupFileToResearchArgsError = 402,

		/// <summary>
		/// Error on the location where the backup is used.
		/// </summary>
		[EnumValueDescription("LocationWhereUseBackupError", ResourcesSource.Default)]
		[EnumMember]
		LocationWhereUseBackupError = 403,

		/// <summary>
		/// Backup not found.
		/// </summary>
		[EnumValueDescription("BackupNotFundError", ResourcesSource.Default)]
		[EnumMember]
		BackupNotFundError = 404,

		/// <summary>
		/// Several backups found.
		/// </summary>
		[EnumValueDescription("ManyBackupFundError", ResourcesSource.Default)]
		[EnumMember]
		ManyBackupFundError = 405,
	}
}
