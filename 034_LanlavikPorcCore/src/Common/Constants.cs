/*
 * Holds static limits shared across the core: maximum field lengths, allowed character sets for
 * code and number filters, parity and interval thresholds, file extensions and fixed ids. Several
 * lengths are built from others. Static field initializers run in textual order, so the order of
 * declarations here is part of their values.
 */
using System;

namespace Lanlavik.Porc.Core.Common
{
	public static class Constants
	{
		/// <summary>
		/// These are the three parts of a French additional number: site number, year and order
		/// number. FrenchAdditionalNoLength below is their sum.
		/// </summary>
		public static readonly int FrenchAdditionalNoSiteNumberLength = 7;
		public static readonly int FrenchAdditionalNoYearLength = 4;
		public static readonly int FrenchAdditionalNoOrderNoLength = 5;
		/// <summary>
		/// 7 + 4 + 5 = 16. The three part lengths must stay declared above this line, or they are
		/// still 0 when this sum is computed.
		/// </summary>
		public static readonly int FrenchAdditionalNoLength = FrenchAdditionalNoSiteNumberLength + FrenchAdditionalNoYearLength + FrenchAdditionalNoOrderNoLength;
		public static readonly int FreeAdditionalNoMaxLength = 20;
		/// <summary>
		/// Takes the larger of the fixed French length and the free maximum: max(16, 20) = 20.
		/// </summary>
		public static readonly int AdditionalNoMaxLength = FrenchAdditionalNoLength > FreeAdditionalNoMaxLength ? FrenchAdditionalNoLength : FreeAdditionalNoMaxLength;

		public static readonly int FrenchFormatedTattooingNoYearLength = 1;
		/// <summary>
		/// Reuses the site and order lengths with a one-digit year: 7 + 1 + 5 = 13.
		/// </summary>
		public static readonly int FrenchFormatedTattooingNoLength = FrenchAdditionalNoSiteNumberLength + FrenchFormatedTattooingNoYearLength + FrenchAdditionalNoOrderNoLength;

		public static readonly int FrenchVeterinaryNumberMaxLength = 5;
		public static readonly int ExportVeterinaryNumberMaxLength = 8;

		public static readonly int FrenchSiteNumberMaxLength = 7;
		public static readonly int ExportSiteNumberMaxLength = 20;
		public static readonly int CenterAINumberMaxLength = 10;

		/// <summary>
		/// 36 characters: digits and uppercase A–Z only, with no lowercase, space or punctuation.
		/// The French set below is this same string.
		/// </summary>
		public readonly static string CodeAuthorizedFilterCharDefault = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public readonly static string CodeAuthorizedFilterCharFR = CodeAuthorizedFilterCharDefault;
		/// <summary>
		/// The default set plus Ñ, giving 37 characters.
		/// </summary>
		public readonly static string CodeAuthorizedFilterCharES = CodeAuthorizedFilterCharDefault + "Ñ";

		public readonly static string AdditionalNoAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public readonly static string TattooingNoAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public readonly static string SpecificNoAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public readonly static string DeliveryNoAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public readonly static string RegisterNoAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		/// <summary>
		/// Digits only, unlike the alphanumeric sets above; the Portugal company number set is
		/// likewise digits only.
		/// </summary>
		public readonly static string EarTagNoAuthorizedFilterChar = "0123456789";

		public readonly static int RegisterNoMaxLength = 10;
		public readonly static int OriginNoMaxLength = 20;
		public readonly static int SpecificNoMaxLength = 20;
		public readonly static int EarTagNoMaxLength = 16;
		public readonly static int CodeMaxLength = 10;
		public readonly static int NameMaxLength = 50;

		public readonly static string FrenchSiteNumberAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public readonly static string ExportSiteNumberAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		public readonly static string DefaultCompanyNumberAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public static readonly string PortugalCompanyNumberAuthorizedFilterChar = "0123456789";

		/// <summary>
		/// The alphanumeric set plus space, dot, hyphen and underscore; it is the only set here
		/// that allows separators.
		/// </summary>
		public static readonly string BatchNumberAuthorizedFilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ .-_";
		public static readonly int CarrerInitAverageAgeInTheEntryMaxValue = 250;

		public static readonly int MaleEntryAgeMax = 2000;

		public static readonly string ZipFileExtensions = ".ZIP";
		public static readonly string XmlFileExtensions = ".XML";

		public static readonly int InventoryParityFromWhichSowsAreOld = 7;
		public static readonly int AdoptiveWeaningParityNumberMax = 2;
		public static readonly int HeatParityNumberMax = 9;
		public static readonly int UltrasonographyCoveringNumberMax = 2;

		/// <summary>
		/// 365 days plus a quarter day, which averages in the leap day of every fourth year;
		/// decimal keeps the quarter exact.
		/// </summary>
		public static readonly decimal NbDayInYear = 365.25M;
		public static readonly int JrsGesMaxIFIP = 122; //écart de 4 mois en jours

		/// <summary>
		/// Numéro du groupe IFIP pour chercher les assurances IA
		/// </summary>
		public static readonly int CoveringGroupNumber = 21;
		public static readonly string NullHealthReasonFamilyId = "0";

		// Mot de raison famille de santé pour la case à cocher indisponibilité
		public static Guid EmptyHealthReasonId = new Guid("0C77F823-831E-41F0-B5A9-1BDA867B7CA9");

		public static readonly int OtherHealthUnitId = 19;

		//Version
		public readonly static Version BreedingExportToGrowFinishMinSynchroVersion = new Version(1, 0, 0);
		/// <summary>
		/// The minimum and current synchronization versions are both 1.0.0.
		/// </summary>
		public readonly static Version BreedingExportToGrowFinishCurrentSynchroVersion = new Version(1, 0, 0);

		public static readonly int ReportWorkSheetIncreasedFontSize = 10;

		//Gestion des cryo-conservations
		public static readonly int BoarAIFrozenMonthInterval = 12;
		public static readonly int BoarAIFreshDayInterval = 10;

		//Export livraison
		public readonly static int DeliveryNoYearLength = 4;
		public readonly static int DeliveryNoShortYearLength = 2;
		public readonly static int DeliveryNoOrderNoLength = 3;
		/// <summary>
		/// 4 + 3 = 7. Like the lengths above, this relies on DeliveryNoYearLength and
		/// DeliveryNoOrderNoLength being initialized first; DeliveryNoShortYearLength is not part
		/// of the sum.
		/// </summary>
		public readonly static int SpecificDeliveryNoLength = DeliveryNoYearLength + DeliveryNoOrderNoLength;

		//Comptages
		public static int WeaningPigletsAgeMin = 1;

		/// <summary>
		/// Id du partenariat unique Topigs International
		/// </summary>
		public readonly static Guid TopigsInternationalPartnerShipId = new Guid("75BE59A7-AB2A-4598-B1FB-E954A8B3CD05");

		#region Traitement

		public static readonly int TreatmentAtFixedDateIntervalMin = 30; // en jour
		public static readonly int TreatmentProjectedDateIntervalMin = 7; // en jour

		#endregion Traitement
	}
}
