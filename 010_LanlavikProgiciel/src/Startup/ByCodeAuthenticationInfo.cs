using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup
{
	/// <summary>
	/// Authentication information given by code (command line, automation) instead of the login form.
	/// </summary>
	public class ByCodeAuthenticationInfo : ClientAuthenticationInfo
	{
	}
}
