using System;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Data.Licence.CheckValidity
{
	/// <summary>
	/// Les différents états de validité d'une licence.
	/// </summary>
	public enum LicenceValidity
	{
		/// <summary>
		/// Licence se peut pas lancer l'application.
		/// </summary>
		None,
		/// <summary>
		/// Licence inapte à sauvegarder.
		/// </summary>
		ReadOnly,
		/// <summary>
		/// Licence apte à sauvegarder.
		/// </summary>
		ReadWrite,
		Valid = ReadWrite,
	}

	/// <summary>
	/// Repeats SaveLicence and two warning delays of IActivationProcessCoreData; one class
	/// implementing both interfaces can satisfy each pair with a single public member.
	/// </summary>
	public interface ICheckLicenceValidityData : ICheckLicenceData
	{
		bool IsFah { get; }

		/// <summary>
		/// Null when no last use date is recorded.
		/// </summary>
		DateTime? LastUseDate { get; }

		bool ClientHasPaid();

		/// <summary>
		/// Sauvegardes de la licence d'activation.
		/// </summary>
		/// <param name="installedLicence"></param>
		void SaveLicence(InstalledLicence installedLicence);

		/// <summary>
		/// Date máxima d'expiration
		/// </summary>
		DateTime ApplicationExpirationDate { get; }

		int WarningDelayBeforeLicenceExpiration { get; }

		int WarningDelayBeforeSecondaryLicenceExpiration { get; }

		int WarningDelayBeforeDemoExpiration { get; }

		int WarningDelayBeforeVolumesExhausted { get; }

		bool UserCanHandleLicenceWarnings { get; }
	}
}
