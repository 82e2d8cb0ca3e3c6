using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
	/// <summary>
	/// Enumerated list of the target countries.
	/// </summary>
	public enum TargetCountries
	{
		/// <summary>
		/// Values are implicit in declaration order, OT = 0 up to RO = 11; inserting a member
		/// anywhere but the end shifts the numbers of those after it.
		/// </summary>
		[EnumValueDescription("", "ot")]
		OT,
		[EnumValueDescription("", "fr")]
		FR,
		[EnumValueDescription("", "nl")]
		NL,
		[EnumValueDescription("", "be")]
		BE,
		[EnumValueDescription("", "de")]
		DE,
		[EnumValueDescription("", "ch")]
		CH,
		[EnumValueDescription("", "it")]
		IT,
		[EnumValueDescription("", "es")]
		ES,
		[EnumValueDescription("", "pt")]
		PT,
		[EnumValueDescription("", "ca")]
		CA,
		[EnumValueDescription("", "gb")]
		GB,
		[EnumValueDescription("", "ro")]
		RO,
		TA,
		// Three-letter codes of the countries whose cities the PO client reads by postal or zip code.
		FRA,
		MCO,
		BEL,
		CHE,
		ESP
	}
}
