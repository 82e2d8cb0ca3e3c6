/*
 * Decides whether the installed licence allows read-write, read-only or no use, and reports the
 * reason in a BusinessResult. CheckValidity first collects exhausted volumes, then runs ordered
 * checks in which the first failure returns: system date, internal use, unpaid access and the
 * activation deadline. Next it computes or clears a locking date with its reason and saves the
 * licence only if either value changed. Passing the locking date downgrades the licence, and a
 * wrong machine after the activation deadline blocks it. Otherwise a pending locking date only
 * adds an information message.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;

namespace Lanlavik.Progiciel.Data.Licence.CheckValidity
{
	/// <summary>
	/// Vérifie la validité d'une licence installée.
	/// </summary>
	/// <remarks>
	/// <para>La validité est basée sur les critères suivants (dans l'ordre) :</para>
	/// <list type="number">
	/// <item>La licence peut être utilisée par l'application installée ? (dates de validité)</item>
	/// <item>Il reste toujours des volumes d'utilisation sur cette licences (SP5+)?</item>
	/// <item>Le poste en cours de travail est autorisée à travailler avec cette licence</item>
	/// <item>La licence est valide (elle n'a pas expirée)</item>
	/// </list>
	/// <para>Si une des "conditions" n'est pas vérifiée, le niveau de validité de la licence est abaissée à :</para>
	/// <list type="number">
	/// <item>Lecture seule (pas d'enregistrement autorisé, consultation possible)</item>
	/// <item>Aucun droit d'utilisation</item>
	/// </list>
	/// <para>La validité de la licence est vérifiée à chaque démarrage d'une application (ERP win32/web, Isagestion, Isatop...).</para>
	/// <para>
	/// Si l'application est connectée au serveur de licences (Isalicence WebService ou autre), la validité se voit parfois être 
	/// re-vérifiée toutes les x heures afin de refléter un mise à jour de la licence durant le fonctionnement de l'application.
	/// </para>
	/// <b>Note:</b> Seule la licence actuellement utilisée par l'application est vérifiée (la licence socle, pas les add-ons)
	/// </remarks>
	internal static class CheckLicenceValidity
	{
		#region Private and Internal Methods

		/// <summary>
		/// Builds a result holding one violation whose message is read from the framework
		/// resources.
		/// </summary>
		private static BusinessResult CreateBusinessResult(BusinessViolationLevel level, int errorKind,
		                                                   string messageId, params object[] messageArgs)
		{
			var br = new BusinessResult();
			br.Violations.Add(errorKind, level, ResourceTypes.FrameworkResource, messageId, messageArgs);
			return br;
		}

		/// <summary>
		/// Variant used for volume reasons. The violation also carries the exhausted volumes, so
		/// the caller can list them.
		/// </summary>
		private static BusinessResult CreateBusinessResult(BusinessViolationLevel level, int errorKind, UsedVolumeCollection usedVolumes,
		                                                   string messageId, params object[] messageArgs)
		{
			var br = new BusinessResult();
			br.Violations.Add(new VolumeViolation(errorKind, level, ResourceTypes.FrameworkResource,
			                                      usedVolumes, messageId, messageArgs));
			return br;
		}

		/// <summary>
		/// Returns true if this Licence instance must activated on THIS machine.
		/// </summary>
		private static bool CheckMachineId(ICheckLicenceValidityData Data,  InstalledLicence licence)
		{
			// Pour un employée Lanlavik on accepte toujours, mais pour un client
			// on vérifie que notre licence est active pour le poste courant.
			if (Data.IsEmployee)
				return true;
			else
				return licence.IsActivated &&
				       Lanlavik.GuidHelper.IsEqual
				       	(Data.MachineId, licence.LastActivation.MachineId);
		}

		#endregion //Private and Internal Methods

		#region Public Methods

		/// <summary>
		/// Vérifie la validité d'une licence pour une version applicative donnée.
		/// </summary>
		/// <param name="data">Une instance de <see cref="ICheckLicenceValidityData"/> qui permet de récupérer les informations
		/// nécessaires à l'analyse de la validité de la licence.</param>
		///	<param name="br">Variable qui contiendra les éventuels avertissements</param>
		/// <returns>La validite de la licence</returns>
		public static LicenceValidity CheckValidity(ICheckLicenceValidityData data, out BusinessResult br)
		{
			// Marks the checking stage in the shared data before any rule runs.
			if (data == null || data.InstalledLicence == null)
				throw new ArgumentNullException("data");

			//Notice the start of licence proctetion processus
			data.CurrentStep = ProtectionStep.Checking;

			InstalledLicence licence = data.InstalledLicence;
			// br stays null until a rule sets a message. The end of the method replaces null with
			// an empty result, so callers never receive null.
			br = null;

			// 1. Vérification des volumes
			UsedVolumeCollection versions = new UsedVolumeCollection();
			bool checkedVolumeExhausted = false;
			// Volumes are read only when the licence has stored volume data, and only trusted when
			// the stored ExhaustedVolumes flag is set to true.
			if (licence.UsedVolumesData != null)
			{
				UsedVolumesData data2 = UsedVolumesDataContainer.Read(licence.UsedVolumesData);
				// Le calcul de ExhaustedVolumes n'est pas valable
				// pour les versions de l'applicatif < 9.2 (car pas d'attribut "exhausted" dans le
				// fichier XML qui est stocké dans la base de données).
				// Le test sur les dates sera donc consommateur de ressources mais gardé pour raisons de compatibilité.
				// Le calcul sera valable lorsque toutes les versions applicatives seront à jour (releaue de tous les correctifs).
				if (data2.ExhaustedVolumes != null && data2.ExhaustedVolumes.Value)
				{
					// Every volume flagged as exhausted is collected for the messages and sets the
					// flag that can later lock the licence.
					foreach (UsedVolume volume in data2.UsedVolumes)
					{
						if (volume.Exhausted)
						{
							checkedVolumeExhausted = true;
							versions.Add(volume);
						}
					}
				}
			}

			// Si la date système est inférieur à la dernière date d'utilisation, l'utilisateur à modifier
			// la date de ses applications : WARNING
			if (data.LastUseDate == null || data.SystemDate < data.LastUseDate.Value)
			{
				// Reached when no last use date is known, or when the system date is earlier than
				// the last recorded use. Either case denies use before any other rule runs.
				br = CreateBusinessResult(BusinessViolationLevel.Warning,
				                          FrameworkBusinessErrorKinds.ProtectionRef.InvalidSystemDate,
				                          "Licence.Licence.InvalidSystemDateWarning");
				return LicenceValidity.None;
			}

			// Checking licence validity :
			// 1. Internal license but user is not an employee or not in the employees group - ERROR
			if (licence.IsInternalLicence && !(data.IsEmployee))
			{
				// An internal licence is refused for anyone who is not an employee.
				br = CreateBusinessResult(BusinessViolationLevel.Warning,
				                          FrameworkBusinessErrorKinds.ProtectionRef.InternalUseLicence,
				                          "Licence.Licence.InternalUseLicenceWarning");
				return LicenceValidity.None;
			}

			// 2. Client (non-internal) license used by a software that is prohibited in French Administration and
			// the client hasn't pay the overcost
			if (!licence.IsInternalLicence && data.IsFah && !(data.InstalledLicence.IsDemo) && !(data.ClientHasPaid()))
			{
				// Applies only to non-internal, non-demo licences when IsFah is set and
				// ClientHasPaid returns false.
				br = CreateBusinessResult(BusinessViolationLevel.Warning,
				                          FrameworkBusinessErrorKinds.ProtectionRef.UnpaidBlockedAccess,
				                          "Licence.Licence.UnpaidBlockedAccessWarning");
				return LicenceValidity.None;
			}
			// 3. Check activation expiration date
			if ((licence.LastActivation == null || (licence.LastActivation != null && licence.LastActivation.Version < data.MinAuthorizedVersion)) &&
			    !(data.IsEmployee && !licence.IsInternalLicence) &&
			    (data.SystemDate > licence.ActivationExpirationDate))
			{
				// Reached for a missing or too-old activation whose deadline has passed, except
				// for employees on client licences. A null ActivationExpirationDate makes the
				// lifted comparison false, so a deadline that was never set does not block here.
				br = CreateBusinessResult(BusinessViolationLevel.Warning,
				                          FrameworkBusinessErrorKinds.ProtectionRef.ActivationDeadlineExceeded,
				                          "Licence.Licence.NoLicenceWarning_ActivationDeadlineExceeded");
				return LicenceValidity.None;
			}

			// For BellatroGamme : all demo/student licences is hidden anomaly
			if (data.IsEmployee && !licence.IsInternalLicence && licence.IsDemo)
			{
				// Employees using a client demo licence have any lock removed. The licence is
				// saved only if the lock values actually changed.
				var lockingDate = licence.LockingDate;
				var lockingReason = licence.LockingReason;
				licence.LockingDate = null;
				licence.LockingReason = ""; // Mandatory to avoid anomaly : "LockingReason have no meaning"
				if (!lockingDate.Equals(licence.LockingDate) || !lockingReason.Equals(licence.LockingReason))
					data.SaveLicence(licence);
			}
			else if (!data.IsEmployee || licence.IsInternalLicence)
			{
				// 4. Some checkings for client and internal licences
				// Save LockingDate & LockingReason for exit lanlavik if data changed
				var lockingDate = licence.LockingDate;
				// The previous values are kept so the save at the end of this branch happens only
				// on a real change.
				var lockingReason = licence.LockingReason;

				// A licence counts as expired once its expiration date falls inside the warning
				// window. For example, an expiration in 10 days with a 30-day delay is already
				// less than today plus 30, so locking starts early. A null expiration date never
				// counts as expired.
				var expiredLicence = licence.IsDemo
				                     	? licence.ExpirationDate != null &&
				                     	  licence.ExpirationDate.Value <
				                     	  data.SystemDate.AddDays(data.WarningDelayBeforeDemoExpiration)
				                     	: licence.ExpirationDate != null &&
				                     	  licence.ExpirationDate.Value <
				                     	  data.SystemDate.AddDays(
				                     	  	licence.IsSecondaryLicence
				                     	  		? data.WarningDelayBeforeSecondaryLicenceExpiration
				                     	  		: data.WarningDelayBeforeLicenceExpiration);

				// The application expiration uses the same licence or secondary-licence warning
				// window.
				var expiredApplication = data.ApplicationExpirationDate <
				                         data.SystemDate.AddDays(
				                         	licence.IsSecondaryLicence
				                         		? data.WarningDelayBeforeSecondaryLicenceExpiration
				                         		: data.WarningDelayBeforeLicenceExpiration);


				// A demo licence always takes the locking branch, even if nothing has expired yet.
				if (licence.IsDemo || expiredLicence || expiredApplication || checkedVolumeExhausted)
				{
					// An existing locking date is never moved forward, so the countdown keeps
					// running across restarts.
					if (licence.LockingDate == null)
					{
						// When several reasons hold, the priority is demo, then expired licence,
						// then expired application, then exhausted volumes.
						if (licence.IsDemo)
						{
							licence.LockingDate = data.SystemDate.AddDays(data.WarningDelayBeforeDemoExpiration);
							licence.LockingReason = "EXPIRED_DEMO";
						}
						else if (expiredLicence)
						{
							licence.LockingDate =
								data.SystemDate.AddDays(
									licence.IsSecondaryLicence
										? data.WarningDelayBeforeSecondaryLicenceExpiration
										: data.WarningDelayBeforeLicenceExpiration);
							licence.LockingReason =
								(licence.IsSecondaryLicence) ? "EXPIRED_SECONDARY_LICENCE" : "EXPIRED_LICENCE";
						}
						else if (expiredApplication)
						{
							licence.LockingDate =
								data.SystemDate.AddDays(
									licence.IsSecondaryLicence
										? data.WarningDelayBeforeSecondaryLicenceExpiration
										: data.WarningDelayBeforeLicenceExpiration);
							licence.LockingReason = "EXPIRED_APPLICATION";
						}
						else if (checkedVolumeExhausted && data.UserCanHandleLicenceWarnings)
						{
							// A volume lock is set only when the user can handle licence warnings.
							// Otherwise no locking date is set for this reason.
							licence.LockingDate = data.SystemDate.AddDays(data.WarningDelayBeforeVolumesExhausted);
							licence.LockingReason = "VOLUME_EXHAUSTED";
						}
					}
				}
				else
				{
					// Clear locking
					licence.LockingDate = null;
					// When no reason remains, the lock is cleared, which restores full use on the
					// next check.
					licence.LockingReason = "";
				}

				// Save in database if one of LockingDate or LockingReason have changed
				if (!lockingDate.Equals(licence.LockingDate) || !lockingReason.Equals(licence.LockingReason))
					data.SaveLicence(licence);
			}

			// 5. Blocking date reached : null check MachineId automatic activation failed)
			if (licence.LockingDate != null && data.SystemDate.Date > licence.LockingDate.Value.Date)
			{
				// The locking date is only exceeded once the system date is strictly past it,
				// compared by day.
				if (licence.ActivationRequired)
				{
					// Read only licence if current machine is good (after automatic activation delay or all machines activated)
					if (licence.IsActivated && CheckMachineId(data, licence))
					{
						// The reason is appended to the message id, so each locking reason needs
						// matching resource entries.
						if (String.Equals(licence.LockingReason, "VOLUME_EXHAUSTED", StringComparison.Ordinal))
							br = CreateBusinessResult(BusinessViolationLevel.Information,
							                          FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceededAndGoodMachine,
							                          versions,
							                          String.Format("Licence.Licence.ReadOnlyLicenceWarning_{0}",
							                                        licence.LockingReason), licence.LockingDate.Value.ToShortDateString());
						else
							br = CreateBusinessResult(BusinessViolationLevel.Information,
							                          FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceededAndGoodMachine,
							                          String.Format("Licence.Licence.ReadOnlyLicenceWarning_{0}",
							                                        licence.LockingReason), licence.LockingDate.Value.ToShortDateString());

						// A machine with a valid activation is still allowed to read data after
						// the lock.
						return LicenceValidity.ReadOnly;
					}
						// No read only licence is proposed
					else
					{
						// Without a valid activation on this machine, a passed lock blocks all
						// use.
						br = CreateBusinessResult(BusinessViolationLevel.Warning,
						                          FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceededAndBadMachine,
						                          "Licence.Licence.NoLicenceWarning_ActivationDeadlineExceeded");
						return LicenceValidity.None;
					}
				}
				else
				{
					// When activation is not required, a passed lock always blocks all use.
					if (String.Equals(licence.LockingReason, "VOLUME_EXHAUSTED", StringComparison.Ordinal))
						br = CreateBusinessResult(BusinessViolationLevel.Warning,
						                          FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceeded,
						                          versions,
						                          String.Format("Licence.Licence.NoLicenceWarning_{0}",
						                                        licence.LockingReason), licence.LockingDate.Value.ToShortDateString());
					else
						br = CreateBusinessResult(BusinessViolationLevel.Warning,
						                          FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceeded,
						                          String.Format("Licence.Licence.NoLicenceWarning_{0}",
						                                        licence.LockingReason), licence.LockingDate.Value.ToShortDateString());
					// The volume variant above differs only in attaching the list of exhausted
					// volumes.
					return LicenceValidity.None;
				}
			}

			// 6 Check MachineId : mandatory activation & activation date expired
			if ((licence.ActivationRequired) && !CheckMachineId(data, licence) &&
			    (licence.ActivationExpirationDate == null || data.SystemDate.Date > licence.ActivationExpirationDate.Value.Date))
			{
				// Employees always pass CheckMachineId, so this blocks only a non-employee whose
				// licence requires activation, is not activated here, and has a missing or passed
				// deadline.
				br = CreateBusinessResult(BusinessViolationLevel.Warning,
				                          FrameworkBusinessErrorKinds.ProtectionRef.ActivationDateExceededAndBadMachine,
				                          "Licence.Licence.NoLicenceWarning_ActivationDeadlineExceeded");
				return LicenceValidity.None;
			}

			// 7 Remaining time before locking date : WARNING MESSAGE
			if (licence.LockingDate != null)
			{
				// The lock date is still in the future, so the message is only informational and
				// read-write use is kept.
				if (String.Equals(licence.LockingReason, "VOLUME_EXHAUSTED", StringComparison.Ordinal))
					br = CreateBusinessResult(BusinessViolationLevel.Information,
					                          FrameworkBusinessErrorKinds.ProtectionRef.BlockingDateIsNear,
					                          versions,
					                          String.Format("Licence.Licence.BlockingDateIsNearWarning_{0}",
					                                        licence.LockingReason), licence.LockingDate.Value.ToShortDateString());
				else
					br = CreateBusinessResult(BusinessViolationLevel.Information,
					                          FrameworkBusinessErrorKinds.ProtectionRef.BlockingDateIsNear,
					                          String.Format("Licence.Licence.BlockingDateIsNearWarning_{0}",
					                                        licence.LockingReason), licence.LockingDate.Value.ToShortDateString());
			}

			// Ensures a non-null, successful result when no rule produced a message.
			if (br == null)
				br = new BusinessResult();

			return LicenceValidity.ReadWrite;
		}

		#endregion //Public Methods

		#region Class VolumeViolation

		/// <summary>
		/// Violation that also carries the exhausted volumes that caused a lock, so messages can
		/// list them.
		/// </summary>
		internal class VolumeViolation : BusinessViolation
		{
			internal VolumeViolation(int violationError, BusinessViolationLevel level, ResourceTypes rt,
			                         UsedVolumeCollection usedVolumes, string idResource, params object[] arguments)
				: base(violationError, level, rt, idResource, arguments)
			{
				// A null argument keeps the empty collection created by the field initializer, so
				// the property is never null after construction.
				if (usedVolumes != null)
					this.ExhaustedUsedVolumes = usedVolumes;
			}

			/// <summary>
			/// Collection des volumes épuisés.
			/// </summary>
			public UsedVolumeCollection ExhaustedUsedVolumes
			{
				get { return this._exhaustedUsedVolumes; }
				set { this._exhaustedUsedVolumes = value; }
			}

			UsedVolumeCollection _exhaustedUsedVolumes = new UsedVolumeCollection();
		}

		#endregion //Class VolumeViolation
	}
}
