/*
 * Makes a parameter update also import repository data packages. LaunchParamUpdates runs the base
 * update first and, only if that succeeds, merges in DoWork's result. DoWork asks the updater
 * service for parameter package states. For each Local or Available package it downloads the
 * package into a temp folder named after the package id, extracts it into a files subfolder,
 * streams each extracted file to the repository import service, and reports the package outcome
 * back to the updater. Every outcome is merged into one BusinessResult that goes back to the
 * caller.
 */
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Progiciel.Deployment;
using Lanlavik.Progiciel.Windows.Deployment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows.Data;
using System;
using System.ComponentModel;
using System.IO;

namespace Lanlavik.Porc.Core
{
	public class PODeploymentProvider : UIDeploymentProvider
	{
		public static ObjectDescription<PODeploymentProvider> PODescription = new ObjectDescription<PODeploymentProvider>(ObjectScope.Session);

		private BackgroundWorker _backgroundWorker;

		#region Public Methods

		/// <summary>
		/// launch upadate of param
		/// </summary>
		/// <param name="applicationInfos">application desccription</param>
		/// <param name="specificUpdate">guid package if nulla all package of application info </param>
		/// <returns>status</returns>
		public override BusinessResult LaunchParamUpdates(ApplicationDescription applicationInfos, Guid? specificUpdate)
		{
			// Intégration des packages de la base RC
			BusinessResult resUpdate = base.LaunchParamUpdates(applicationInfos, specificUpdate);

			// When the base update fails, the repository import is skipped and the base result is
			// returned unchanged.
			if (resUpdate.IsSuccess)
			{
				// Intégration du MDA du dossier
				resUpdate.Merge(DoWork());
			}
			return resUpdate;
		}

		#endregion Public Methods

		#region Private Methods

		void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = DoWork();
		}

		private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Behavior on an error handling.
			if (e.Error != null)
			{
				Trace.WriteLine(string.Format("Erreur lors de l'import de réferentiel : {0}", e.Error.Message), TraceLevel.Error);
			}
			else
			{
				BusinessResult res = e.Result as BusinessResult;
				if (res != null && res.HasViolations())
				{
					foreach (var v in res.Violations)
					{
						if (v.Level == BusinessViolationLevel.Error)
						{
							Trace.WriteLine(string.Format("Erreur lors de l'import de réferentiel : {0}", v.Message), TraceLevel.Error);
						}
						else
						{
							Trace.WriteLine(string.Format("Avertissement lors de l'import de réferentiel : {0}", v.Message), TraceLevel.Warning);
						}
					}
				}
			}

			_backgroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(_backgroundWorker_DoWork);
			_backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
			_backgroundWorker = null;
		}

		private BusinessResult DoWork()
		{
			BusinessResult resultWorker = new BusinessResult();

			BusinessResult<System.Collections.Generic.List<Lanlavik.Progiciel.Deployment.ParamUpdateState>> availablesUpdateRes = Lanlavik.Progiciel.Deployment.UpdaterServiceProxy.GetAvailableParamsUpdateInfos();
			resultWorker.Merge(availablesUpdateRes);
			// The availability result is merged first, so a failed query stops here. Value is read
			// only when the query succeeded and returned at least one state.
			if (resultWorker.IsSuccess && availablesUpdateRes.Value.IsNotNullOrEmpty())
			{
				foreach (var update in availablesUpdateRes.Value)
				{
					// Only packages in the Local or Available state are processed. Packages in any
					// other state are neither imported nor logged.
					if (update.InstallState == ControllableUpdateState.Local || update.InstallState == ControllableUpdateState.Available)
					{
						// Mise à jour en environnement locale
						BusinessResult updateRes = new BusinessResult();

						// Variable à "Id" de l'APDT
						Guid id = update.ParamPackageDescription.Description.Id.GetValueOrDefault();

						// Répertoire temp de travail
						string tempPath = Path.Combine(Path.GetTempPath(), id.ToString());
						// An exception from the folder work, download, extraction or import is
						// caught for this package only and recorded as an error. The loop then
						// moves on to the next package.
						try
						{
							// Création du répertoire temp local
							if (Directory.Exists(tempPath))
							{
								// A leftover folder for the same id is deleted with its contents,
								// so the download starts in an empty folder.
								Directory.Delete(tempPath, true);
							}
							Directory.CreateDirectory(tempPath);

							// Récupération d'un package ".cab"
							BusinessResult<string> outPackageRes = UpdaterServiceProxy.AcquireUpdate(update.ParamPackageDescription, tempPath);
							updateRes.Merge(outPackageRes);
							// Extraction and import run only when the download succeeded. A failed
							// download leaves its violations in updateRes and goes straight to
							// cleanup and logging.
							if (updateRes.IsSuccess)
							{
								// Création du répertoire des fichiers temporaires extraits
								string tempFilesPath = Path.Combine(tempPath, "files");
								if (Directory.Exists(tempFilesPath))
								{
									Directory.Delete(tempFilesPath, true);
								}
								Directory.CreateDirectory(tempFilesPath);

								// Décompression du package ".cab" dans tempFilesPath
								SetupPackageHelper.ExtractPackage(outPackageRes.Value, tempFilesPath);

								// Intégration des MDA de chaque dossier
								foreach (string iffDir in Directory.GetFiles(tempFilesPath))
								{
									// Each extracted file is opened read-only and passed as the
									// import stream. It is disposed in finally even if the import
									// call throws.
									Stream inStream = null;
									try
									{
										inStream = new FileStream(iffDir, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);
										ImportRepositoryStreamParameter param = new ImportRepositoryStreamParameter
										{
											InStream = inStream,
										};
										var inresp = ServiceProviderHelper<IImportRepositoryServiceStreaming>.Instance.ImportStream(param);

										// Each file's import violations add up in updateRes, and
										// the remaining files are still sent after one reports
										// errors.
										updateRes.Merge(inresp.Br);
									}
									finally
									{
										if (inStream != null)
										{
											inStream.Dispose();
											inStream = null;
										}
									}
								}
							}
						}
						catch (Exception ex)
						{
							// The error records the package id and the exception message, and the
							// exception is not rethrown.
							updateRes.AddError(Lanlavik.Data.BusinessErrorKinds.IORef.ThrownError, "Erreur lors du traitement du package {0} ({1})", id, ex.Message);
						}
						finally
						{
							// The temp folder is removed whether or not processing succeeded. The
							// package result is merged into the overall result before the state is
							// logged.
							if (Directory.Exists(tempPath))
							{
								Directory.Delete(tempPath, true);
							}
							resultWorker.Merge(updateRes);
						}

						// The package's success flag and all its violation messages go to the
						// updater service, and the logging call's own result is merged too.
						resultWorker.Merge(UpdaterServiceProxy.LogParamUpdateState(id, updateRes.IsSuccess, updateRes.GetAllViolationMessages()));
					}
				}
			}
			return resultWorker;
		}

		#endregion Private Methods
	}
}
