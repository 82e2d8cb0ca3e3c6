using System;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	/// None is 0x0004, not zero, so it can combine with other flags; a value with no flags set is
	/// 0, not None.
	/// </summary>
	[Flags]
	public enum LocationKinds
	{
		Cities					= 0x0001,
		RegionsLevel2			= 0x0002,

		None					= 0x0004,

		// How the cities of a country are entered: by postal code, by zip code, by name only.
		PostalCodeCity			= 0x0008,
		ZipCodeCity				= 0x0010,
		CityWithoutCode			= 0x0020,

		RegionLevel2			= RegionsLevel2
	}
}
