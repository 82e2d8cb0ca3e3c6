namespace Lanlavik.Progiciel.Licence {
	using System;
	using System.IO;
	using System.Linq;

	using Lanlavik.Data;
	using Lanlavik.IO;
	using Lanlavik.Progiciel.Data;
	using Lanlavik.Progiciel.Data.Licence;
	using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
	using Lanlavik.Progiciel.Data.Licence.InternalProtection;
	using Lanlavik.Progiciel.Licence.CheckVolumes;
	using Lanlavik.Progiciel.Licence.InternalProtection;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.Security;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Streaming;

	/// <summary>
	/// Service Licence installee
	/// </summary>
	public class InstalledLicenceService : ServiceBase, IInstalledLicenceService {

		/// <summary>
		/// Obtient la licence requise d'une application
		/// </summary>
		/// <param name="getLicenceParameters">The get licence parameters</param>
		/// <returns></returns>
		public GetLicenceResponse GetLicence(GetLicenceParameters getLicenceParameters) {
			var gpr = new GetLicenceResponse();
			BusinessResult br;

			// mise à jour volontaire de la dernière date d'utilisation 
			// dans le cas de la session ADMIN pour permettre de connaitre 
			//l'heure précise à qui est récupérée la licence ADMIN
			DBLicenceProvider.UpdateLastDateUse(getLicenceParameters.ClientId, getLicenceParameters.DomainId,
				getLicenceParameters.ApplicationName, false, out br);

			var stream = DBLicenceProvider.GetLicence(getLicenceParameters.ClientId, getLicenceParameters.DomainId,
				getLicenceParameters.ApplicationName, out string dateOfLastUse, out var systemDate, out var updated,
				out var usedVolumes, out br);
			gpr.Stream = stream;
			gpr.DateOfLastUse = dateOfLastUse;
			gpr.SystemDate = systemDate;
			gpr.Updated = updated;
			gpr.UsedVolumes = usedVolumes;
			gpr.Br = br;
			// A missing licence still yields an empty stream, so callers and the transport never
			// get a null stream.
			if (gpr.Stream == null) {
				gpr.Stream = new MemoryStream();
			}
			return gpr;
		}

		/// <summary>
		/// Installe une licence
		/// </summary>
		/// <param name="installLicenceParameters">The install licence parameters.</param>
		/// <returns>
		/// InstallLicence
		/// </returns>
		public InstallLicenceResponse InstallLicence(InstallLicenceParameters installLicenceParameters) {
			var ilr = new InstallLicenceResponse();
			ilr.Br = new BusinessResult();

			// Décode la licence reçue
			InstalledLicence newLicence;
			// The input is buffered in memory because it is read twice: once to decode, then again
			// to install.
			var inStream = new MemoryStream();
			StreamHelper.CopyStream(installLicenceParameters.InStream, inStream);
			inStream.Seek(0, SeekOrigin.Begin);
			var newInstalledLicence = LicenceDataContainer.GetInstalledLicenceFromStreamReturnsBr(inStream);
			if (newInstalledLicence.IsSuccess) {
				newLicence = newInstalledLicence.Value;
			} else {
				ilr.Br.Merge(newInstalledLicence);
				return ilr;
			}

			// S'il n'y a pas de nouvelle licence, on sort
			BusinessResult br;
			if (newLicence != null) {
				// Rewind after decoding so InstallLicence receives the full content.
				inStream.Seek(0, SeekOrigin.Begin);

				UpdateLicenceParameters updateLicenceParameters = null;

				var getLicenceParameters = new GetLicenceParameters();
				getLicenceParameters.ClientId = newLicence.ClientId;
				getLicenceParameters.DomainId = newLicence.Domain.Id;
				getLicenceParameters.ApplicationName = newLicence.ApplicationName;

				var getLicenceResponse = GetLicence(getLicenceParameters);
				// No existing licence means a plain install with no merge and no follow-up update.
				if (getLicenceResponse.Br.IsSuccess) {
					var outStream = new MemoryStream();
					StreamHelper.CopyStream(getLicenceResponse.Stream, outStream);
					outStream.Seek(0, SeekOrigin.Begin);
					var oldLicence = LicenceDataContainer.GetInstalledLicenceFromStream(outStream);

					updateLicenceParameters = new UpdateLicenceParameters();
					updateLicenceParameters.ClientId = oldLicence.ClientId;
					updateLicenceParameters.DomainId = oldLicence.Domain.Id;
					updateLicenceParameters.ApplicationName = oldLicence.ApplicationName;

					// Any change in volume count, code, activity or value clears the stored used
					// volumes, which no longer match the new licence.
					var volumesChanged = CheckVolumesChange(oldLicence, newLicence);
					if (volumesChanged) {
						//if the licence we install is not the same type as the previous one,
						//obsolete used volume values must be deleted
						DBLicenceProvider.SetUsedVolumes(updateLicenceParameters.ClientId, updateLicenceParameters.DomainId,
							updateLicenceParameters.ApplicationName, null, out br);
						ilr.Br.Merge(br);
					}

					if (newLicence.IsSecondaryLicence) {
						// Secondary licensing: choose most restrictive dates and reasons
						//licensing of another product may have modified the lock of actexpiration fields

						//keep most restrictive date for expiration / lock
						var lastActivation = Min(newLicence.ActivationExpirationDate, oldLicence.ActivationExpirationDate);
						updateLicenceParameters.ActivationExpirationDate = DateEncoding.EncodeDateToGuid(lastActivation);

						//keep most restrictive date for lock
						var lockingDate = Min(newLicence.LockingDate, oldLicence.LockingDate);
						updateLicenceParameters.LockingDate = DateEncoding.EncodeDateToGuid(lockingDate);

						// The locking reason follows whichever licence supplied the kept date;
						// when both dates are null the first branch matches and the new reason is
						// kept.
						if (lockingDate == newLicence.LockingDate) {
							updateLicenceParameters.LockingReason = newLicence.LockingReason;
						} else if (lockingDate == oldLicence.LockingDate) {
							updateLicenceParameters.LockingReason = oldLicence.LockingReason;
						} else {
							updateLicenceParameters.LockingReason = "";
						}

						updateLicenceParameters.LastActivation = newLicence.LastActivation;
						updateLicenceParameters.AcceptedTermsOfUse = newLicence.AcceptedTermsOfUse;

					} else {

						// A main licence keeps the activation and lock state already stored, so
						// reinstalling does not reset activation.
						updateLicenceParameters.ActivationExpirationDate =
							DateEncoding.EncodeDateToGuid(oldLicence.ActivationExpirationDate);
						updateLicenceParameters.LastActivation = oldLicence.LastActivation;
						updateLicenceParameters.LockingDate = DateEncoding.EncodeDateToGuid(oldLicence.LockingDate);
						updateLicenceParameters.LockingReason = oldLicence.LockingReason;
						updateLicenceParameters.AcceptedTermsOfUse = oldLicence.AcceptedTermsOfUse;
					}

					// Overwriting between main and secondary licences is refused, but only after
					// the used volumes may already have been cleared above.
					if (oldLicence.IsSecondaryLicence && !newLicence.IsSecondaryLicence) {
						ilr.Br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.MainLicenceCannotOverwriteSecondaryLicence, BusinessViolationLevel.Error, Lanlavik.Data.Internal.ResourceTypes.Global,
							"Licence.Licence.MainLicenceCannotOverwriteSecondaryLicence");
						return ilr;
					}
					if (!oldLicence.IsSecondaryLicence && newLicence.IsSecondaryLicence) {
						ilr.Br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.SecondaryLicenceCannotOverwriteMainLicence, BusinessViolationLevel.Error, Lanlavik.Data.Internal.ResourceTypes.Global,
							"Licence.Licence.SecondaryLicenceCannotOverWriteMainLicence");
						return ilr;
					}
				}

				br = null;
				// Installing overwrites the stored activation fields; UpdateLicence then writes
				// back the values kept above.
				DBLicenceProvider.InstallLicence(inStream, out br);
				ilr.Br.Merge(br);


				if (updateLicenceParameters != null) {
					var response = UpdateLicence(updateLicenceParameters);
					if (!response.Br.IsSuccess) {
						ilr.Br.Merge(response.Br);
					}
				}
			}

			return ilr;
		}

		/// <summary>
		/// Vérifie si les volumes sont identiques pour qu'il n'y ai pas de changement de volumes d'activitées
		/// </summary>
		/// <param name="oldLicence">The old licence.</param>
		/// <param name="newLicence">The new licence.</param>
		/// <returns></returns>
		private static bool CheckVolumesChange(InstalledLicence oldLicence, InstalledLicence newLicence) {
			// Different counts are a change at once; otherwise every old volume must match one new
			// volume exactly.
			if (oldLicence.Volumes.Count != newLicence.Volumes.Count) {
				return true;
			}
			var volumesChanged = false;
			foreach (Volume volume in oldLicence.Volumes) {
				if (!newLicence.Volumes.Any(v => ((volume.Activity == null && v.Activity == null) || ((volume.Activity != null) && (v.Activity != null) && String.Equals(volume.Activity.Code, v.Activity.Code))) && String.Equals(volume.Code, v.Code) && (volume.Value == v.Value))) {
					volumesChanged = true;
					break;
				}
			}
			return volumesChanged;
		}

		/// <summary>
		/// Obtient la date minimale
		/// si les 2 dates sont nulles : retourne null
		/// </summary>
		/// <param name="firstDate">The first date.</param>
		/// <param name="secondDate">The second date.</param>
		/// <returns></returns>
		private static DateTime? Min(DateTime? firstDate, DateTime? secondDate) {
			// Returns the earlier date, treating null as "no date": Min(null, 5 May) is 5 May,
			// Min(null, null) is null.
			if (firstDate != null) {
				if (secondDate != null && firstDate > secondDate) {
					return secondDate;
				} else {
					return firstDate;
				}
			} else {
				return secondDate;
			}
		}

		/// <summary>
		/// Obtient la licence interne pour les utilisateurs non ADMIN  des [Serveur(s) Frontaux]
		/// </summary>
		/// <returns></returns>
		public GetInternalLicenceResponse GetInternalLicence() {
			var gpr = new GetInternalLicenceResponse();
			BusinessResult br;
			DateTime serverSideDateTime;

			var stream = SqlInternalLicenceProvider.GetInternalLicence(out br, out serverSideDateTime);
			gpr.Stream = stream;
			gpr.SqlServerDateTimeNow = serverSideDateTime;
			gpr.Br = br;
			// As in GetLicence, an empty stream stands in for a missing one.
			if (gpr.Stream == null) {
				gpr.Stream = new MemoryStream();
			}
			return gpr;
		}

		/// <summary>
		/// Met à jour la licence interne
		/// Seul le [Serveur Frontal Cible] doit utiliser cette méthode pour forcer les sessions utilisateurs non administratives
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
		public ResponseBase SetInternalLicence(StreamParameters parameters) {
			try {
				var response = new ResponseBase();
				BusinessResult br;

				var iStream = new MemoryStream();
				StreamHelper.CopyStream(parameters.InStream, iStream);
				iStream.Position = 0;
				SqlInternalLicenceProvider.SetInternalLicence(iStream, out br);

				response.Br = br;

				return response;
			} finally {
				// The incoming stream is always disposed and detached, even when storing fails.
				if (parameters.InStream != null) {
					parameters.InStream.Dispose();
					parameters.InStream = null;
				}
			}
		}

		/// <summary>
		/// Obtient l'identifcation de la machine
		/// </summary>
		/// <returns></returns>
		public Guid GetMachineId(out BusinessResult br) {
			return SqlMachineIdProvider.GetMachineId(out br);
		}

		/// <summary>
		/// Met a jour la licence 
		/// </summary>
		/// <param name="updateLicenceParameters">The update licence parameters</param>
		/// <returns></returns>
		public UpdateLicenceResponse UpdateLicence(UpdateLicenceParameters updateLicenceParameters) {
			BusinessResult br;

			var response = new UpdateLicenceResponse();
			response.Br = new BusinessResult();

			// The stored licence is reread so only the activation and lock fields change; its
			// other content is preserved.
			var stream = DBLicenceProvider.GetLicence(updateLicenceParameters.ClientId, updateLicenceParameters.DomainId,
				updateLicenceParameters.ApplicationName, out var dateOfLastUse, out var systemDate, out var updated,
				out _, out br);
			response.DateOfLastUse = dateOfLastUse;
			response.SystemDate = systemDate;
			response.Updated = updated;

			var licence = LicenceDataContainer.GetInstalledLicenceFromStream(stream);

			licence.LastActivation = updateLicenceParameters.LastActivation;
			licence.LockingDate = DateEncoding.DecodeGuidToDate(updateLicenceParameters.LockingDate);
			licence.LockingReason = updateLicenceParameters.LockingReason;
			licence.ActivationExpirationDate = DateEncoding.DecodeGuidToDate(updateLicenceParameters.ActivationExpirationDate);
			licence.AcceptedTermsOfUse = updateLicenceParameters.AcceptedTermsOfUse;
			Stream tempStream = new MemoryStream();
			// The rewritten licence goes into a new stream, which is then installed in place of
			// the stored one.
			LicenceDataContainer.WriteUpdatedLicenceToStream(stream, licence, out tempStream);
			DBLicenceProvider.InstallLicence(tempStream, out br);
			response.Br.Merge(br);

			if (response.Stream == null) {
				response.Stream = new MemoryStream();
			}
			return response;
		}

		/// <summary>
		/// Valide la mise à jour de la licence installée
		/// </summary>
		public void AcknowledgeLicenceUpdate(string clientId, int domainId, string applicationName, out BusinessResult br) {
			DBLicenceProvider.AcknowledgeLicenceUpdate(clientId, domainId, applicationName, out br);
		}

		/// <summary>
		/// Ferme une session
		/// </summary>
		/// <param name="clientId">Id du client</param>
		/// <param name="domainId">Id du domaine</param>
		/// <param name="applicationName">Nom de l'application</param>
		public void CloseSession(string clientId, int domainId, string applicationName, out BusinessResult br) {
			// Invalid ids or name skip all work and return an empty, successful result.
			if (!String.IsNullOrEmpty(clientId) && !String.IsNullOrEmpty(applicationName) && domainId >= 0) {
				DBLicenceProvider.UpdateLastDateUse(clientId, domainId, applicationName, false, out br);
				BusinessResult localBr;

				ICheckUsedVolumesData checkVolumesResponse = new CheckUsedVolumesData();
				checkVolumesResponse.Licence = ServiceContext.Current.InstalledLicence;
				if (checkVolumesResponse.Licence != null) {
					// Volume checks run only when the current service context holds an installed
					// licence.
					CheckUsedVolumesCore.CheckUsedVolumes(checkVolumesResponse, out localBr);
					if (!localBr.IsSuccess) {
						br.Merge(localBr);
						return;
					}
				}
			} else {
				br = new BusinessResult();
			}

		}

		/// <summary>
		/// Installe plusieurs licences
		/// </summary>
		/// <param name="installLicencesParameters">The install licences parameters.</param>
		/// <returns>
		/// InstallLicences
		/// </returns>
		public InstallLicencesResponse InstallLicences(InstallLicencesParameters installLicencesParameters) {
			var installLicencesResponse = new InstallLicencesResponse();
			installLicencesResponse.Br = new BusinessResult();

			//read input stream
			var inStream = new MemoryStream();
			StreamHelper.CopyStream(installLicencesParameters.InStream, inStream);
			inStream.Seek(0, SeekOrigin.Begin);
			// The stream is copied first so disposing the filer only disposes this memory copy.
			var filer = new LicencesFilerBase(inStream); //passing parameters.InStream (not a MemoryStream) cash to filer.Dispose

			//add every licence server side
			var i = 0;
			var licenceStream = filer.GetNextLicence(out i);
			// Licences install one by one; a failure is merged and the loop carries on with the
			// next.
			while (licenceStream != null) {
				var installLicenceParameters = new InstallLicenceParameters();
				installLicenceParameters.InStream = licenceStream;
				var installLicenceResponse = InstallLicence(installLicenceParameters);
				installLicencesResponse.Br.Merge(installLicenceResponse.Br);
				licenceStream = filer.GetNextLicence(out i);
			}

			return installLicencesResponse;
		}

		/// <summary>
		/// Permet de mettre à jour les volumes utilisés 
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
		public SetUsedVolumesResponse SetUsedVolumes(SetUsedVolumesParameters parameters) {
			var setUsedVolumesResponse = new SetUsedVolumesResponse();
			setUsedVolumesResponse.Br = new BusinessResult();

			//update
			BusinessResult localBr;
			// The used volumes are taken as given from the request stream; only a failure is
			// merged into the response.
			DBLicenceProvider.SetUsedVolumes(parameters.ClientId, parameters.DomainId, parameters.ApplicationName, parameters.InStream, out localBr);
			if (!localBr.IsSuccess) {
				setUsedVolumesResponse.Br.Merge(localBr);
			}

			return setUsedVolumesResponse;
		}

	}

}
