/*
 * Ways to build a database, exposed by IDomainInitialization.ApplicationDataBaseCreationMode.
 */
namespace Lanlavik.Progiciel.Data.Domain
{
	public enum DataBaseCreationMode
	{
		FromScript,
		FromFiles,
		FromCode
	}
}
