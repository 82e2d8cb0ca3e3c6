using System;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>
	/// Local calculation type with no DataContract, so it is never serialized. Dead is nullable,
	/// which keeps "no record" apart from a count of zero.
	/// </summary>
	public class ActivityFollowUpPigletMortality
	{
		/// <summary>
		/// Date
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Somme des porcelets morts
		/// </summary>
		public int? Dead { get; set; }

		/// <summary>
		/// Id de la localisation
		/// Pour les suivi detailles, on conserve la localisation associée aux porcelets qui sont laissés avec les truies
		/// Pour faciliter les calculs dans le service, on conserve également les localizations des truies allaitantes, attentes, gestante même si ce cas ne se produit pas dans l'application
		/// </summary>
		public Guid? LocalizationId { get; set; }

	}
}
