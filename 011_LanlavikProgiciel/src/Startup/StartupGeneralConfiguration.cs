/*
 * Carries the general startup settings as a data contract, in which only members marked DataMember
 * are serialized. These cover the application domains, authentication special cases, server and
 * user directory settings, and the OldSqlServerInstances string array.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Startup
{
	[DataContract]
	public class StartupGeneralConfiguration
	{
		[DataMember]
		public IEnumerable<DomainContextInformation> ApplicationDomainsList { get; set; }

		[DataMember]
		public AuthenticationSpecificCases AuthenticationSpecificCasesInfo { get; set; }

		[DataMember]
		public ServerConfiguration ServerConfiguration { get; set; }

		[DataMember]
		public UserDirectoryInfo UserDirectoryInfo { get; set; }

		[DataMember]
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] OldSqlServerInstances { get; set; }
	}
}
