/*
 * Hosting configurations with fixed values 0 to 8, each described by its own name; the later
 * members are extra names for those same values.
 */
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Domain
{
	public enum HostingType
	{
		[EnumValueDescription(null, "Default")]
		Default = 0,
		[EnumValueDescription(null, "Shared")]
		Shared = 1,
		[EnumValueDescription(null, "Dedicated")]
		Dedicated = 2,
		[EnumValueDescription(null, "Fah")]
		Fah = 3,
		[EnumValueDescription(null, "FahFree")]
		FahFree = 4,
		[EnumValueDescription(null, "HostedLanlavik")]
		HostedLanlavik = 5,
		[EnumValueDescription(null, "HostedISP")]
		HostedISP = 6,
		[EnumValueDescription(null, "Mono")]
		Mono = 7,
		[EnumValueDescription(null, "Portal")]
		Portal = 8,
		/// <summary>
		/// The callers' names of Default: not hosted, the application server on the customer's site.
		/// </summary>
		None = Default,
		/// <summary>
		/// Because values are shared, Enum.ToString on OnPremise can print any name with value 0,
		/// such as Default.
		/// </summary>
		OnPremise = Default,
		OnPremiseServer = Default,
		StandAlone = Default,
		SingleDomain = Default,
		ASP = HostedISP,
		FAH = Fah,
		FAH_V2 = Fah,
		Multi = Shared,
		Web = Portal,
	}
}
