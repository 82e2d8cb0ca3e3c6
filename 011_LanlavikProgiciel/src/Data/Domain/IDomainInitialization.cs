/*
 * Supplies an application's database creation mode and three ways to set up a database from a
 * DataBaseCreationContext: by code, by SQL requests or by reference files.
 */
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Domain
{
	public interface IDomainInitialization
	{
		DataBaseCreationMode ApplicationDataBaseCreationMode { get; }

		BusinessResult GetDataBaseInitializationByCode(DataBaseCreationContext dbCreationContext, string dataSource, string logicalDataBaseName);

		IEnumerable<string> GetDataBaseInitializationSqlRequests(DataBaseCreationContext dbCreationContext);

		DataBaseFiles GetApplicationDataBaseReferenceFiles(DataBaseCreationContext dbCreationContext);
	}
}
