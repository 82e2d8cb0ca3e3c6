using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup.ByCodeInputProviders
{
	/// <summary>
	/// Domain initialization information given by code (command line, automation) instead of the initialization form.
	/// </summary>
	public class ByCodeInitializationInfo : DomainInitializationInfo
	{
	}
}
