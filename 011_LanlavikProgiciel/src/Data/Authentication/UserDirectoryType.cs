/*
 * Kinds of user directory, with fixed values 0, 1 and 2.
 */
namespace Lanlavik.Progiciel.Data.Authentication
{
	public enum UserDirectoryType
	{
		Custom = 0,
		ActiveDirectory = 1,
		Lanlavik = 2
	}
}
