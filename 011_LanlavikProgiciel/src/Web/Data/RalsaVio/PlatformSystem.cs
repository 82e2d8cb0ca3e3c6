/*
 * Windows versions numbered consecutively, from Unknown as 0 to Win8 as 10.
 */
namespace Lanlavik.Progiciel.Web.Data.RalsaVio
{
	/// <summary>
	/// Windows operating systems.
	/// </summary>
	public enum PlatformSystem
	{
		Unknown = 0,
		Win95 = 1,
		Win98 = 2,
		WinMe = 3,
		WinNT = 4,
		Win2000 = 5,
		WinXP = 6,
		Win2003 = 7,
		WinVista = 8,
		WinSeven = 9,
		Win8 = 10
	}
}
