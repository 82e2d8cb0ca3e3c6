/*
 * Queries a central update service for the updates available to one installed application, then
 * sorts them by package kind. The constructor that takes parameters runs the whole query. It picks
 * or builds the parameter item that describes the application, asks the service for update
 * descriptions, fetches package information for their ids, and pairs each description with its
 * package by id. Pairs that are not manifest-only are stored in the shared Updates list.
 * GetSetupUpdates, GetPatchUpdates and GetParamsUpdates each filter that list by package type, and
 * patches also get revision data read from package properties. A throwing service call sets
 * HasConnectionIssues and leaves the list as it was.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Progiciel.Deployment.Patch;
using Lanlavik.Data.Package;
using Lanlavik.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.UpdaterService.Data;
using Lanlavik.UpdaterService.UpdateManager;
using Lanlavik.UpdaterService.UpdateManager.Data;

namespace Lanlavik.UpdaterService
{
	internal class UpdateProviderCentralizedServer : IDisposable
	{
		/// <summary>
		/// Property keys read from a patch package's Properties. A patch missing any of the six is
		/// dropped by GetPatchUpdates.
		/// </summary>
		internal const string Key_ClientRevision = "ClientRevision";
		internal const string Key_ClientMinRevision = "ClientMinRevision";
		internal const string Key_ClientBreakingRevision = "ClientBreakingRevision";
		internal const string Key_ServicesRevision = "ServicesRevision";
		internal const string Key_ServicesMinRevision = "ServicesMinRevision";
		internal const string Key_ServicesBreakingRevision = "ServicesBreakingRevision";

		/// <summary>
		/// Filled by the query run in the constructor, read by the three filter methods, and
		/// emptied by Dispose. The getter hands out this same list, so callers can change it.
		/// </summary>
		private readonly List<InternalPackageUpdateInfos> _updates = new List<InternalPackageUpdateInfos>();
		/// <summary>
		/// Set only when GetUpdates throws. It is never reset afterwards.
		/// </summary>
		private bool _hasInternetIssues;

		public List<InternalPackageUpdateInfos> Updates
		{
			get { return _updates; }
		}

		public bool HasConnectionIssues
		{
			get { return _hasInternetIssues; }
			private set { _hasInternetIssues = value; }
		}

		public UpdateProviderCentralizedServer(UpdaterParameters updaterParameters, DeploymentProviderInfos infos)
		{
			InitializeAvailableUpdateListForGivenApplication(updaterParameters, infos);
		}

		/// <summary>
		/// Runs no query, so Updates stays empty unless a caller fills the exposed list.
		/// </summary>
		public UpdateProviderCentralizedServer()
		{
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void InitializeAvailableUpdateListForGivenApplication(UpdaterParameters updaterParameters, DeploymentProviderInfos infos)
		{
			var updateService = ServiceProvider.Instance.GetService<IUpdateServiceV1>();
			AuthenticationHeaderV1 header = AuthenticationHeaderFactoryV1.GenerateUpdaterHeader();
			UpdaterParametersItem updaterParametersItem = null;

			// When the local connection test file exists, the parameters must already hold an
			// entry matching this application's name and path. Otherwise an entry is built from
			// registered applications with the same name and an equal version, compared without
			// revision. A null result on either path means no request is sent.
			if (System.IO.File.Exists(infos.SetupInfos.LocalConnectionTest))
			{
				updaterParametersItem = updaterParameters.Find(infos.ApplicationInfos.ApplicationName, infos.ApplicationInfos.ApplicationPath);
				if (updaterParametersItem == null)
				{
					return;
				}
			}
			else
			{
				// The starting item passed in is null, so null comes back when no equivalent
				// exists or building one throws.
				updaterParametersItem = TryForgeNewParamsWithLocalEquivalent(updaterParameters, infos, updaterParametersItem);
				if (updaterParametersItem == null)
				{
					return;
				}
			}

			var getUpdatesParamsV1 = BellatroUpdatesListProvider.GenerateGetUpdatesParameters(updaterParametersItem);
			Version currentVersionValue;
			// A version string that does not parse leaves CurrentVersion as
			// GenerateGetUpdatesParameters set it.
			if (Version.TryParse(infos.ApplicationInfos.Version, out currentVersionValue))
			{
				getUpdatesParamsV1.CurrentVersion = currentVersionValue;
			}
			getUpdatesParamsV1.IsFah = infos.ApplicationInfos.IsHosted;

			SimpleBusinessResult<UpdateDescriptionV1Collection> updatesDescriptionResult = null;
			// Any exception from the call is traced and recorded in HasConnectionIssues instead of
			// escaping the constructor.
			try
			{
				updatesDescriptionResult = updateService.GetUpdates(header, getUpdatesParamsV1);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(
					"Unable To Update : Error while connecting to update server :" +
					ex, TraceLevel.Info);
				HasConnectionIssues = true;
			}

			// A failed, null or empty result leaves Updates untouched.
			if (HasConnectionIssues == false && updatesDescriptionResult != null && updatesDescriptionResult.IsSuccess &&
				updatesDescriptionResult.Value.Any())
			{
				var transactionContainerIds =
				updatesDescriptionResult.Value.Select(update => update.UpdateId).ToList();

				// All update ids are sent in one batch request for their package information.
				var packageUpdateInformations = updateService.GetUpdatePackagesInfos(header, new System.Collections.ObjectModel.Collection<string>(transactionContainerIds));
				if (packageUpdateInformations.IsSuccess)
				{
					var allContainers = new Dictionary<UpdateDescriptionV1, PackageUpdate>();
					foreach (var update in updatesDescriptionResult.Value)
					{
						// This Select is lazy, so the conversion of every returned package runs
						// again for each description while FirstOrDefault searches it.
						var packageUpdateInformation =
							packageUpdateInformations.Value.Select(
								package => DeploymentConverter.GetPackageUpdate(package));

						var packageUpdate =
							new KeyValuePair<UpdateDescriptionV1, PackageUpdate>(update,
							packageUpdateInformation.FirstOrDefault(
								package =>
								{
									// An UpdateId that is not a GUID makes Guid.Parse throw; it is
									// traced and matches no package, so that description gets a
									// null value.
									try
									{
										return GuidHelper.IsEqual(package.PackageDescription.Id,
											  Guid.Parse(update.UpdateId));
									}

									catch (FormatException)
									{
										Trace.WriteLine(
											"An update seems to have an incorrect identifier : " + update.UpdateId, TraceLevel.Info);
										return false;
									}
								})
								    );
						// Descriptions with no matching package are left out.
						if (packageUpdate.Value != null)
						{
							allContainers.Add(packageUpdate.Key, packageUpdate.Value);
						}
					}

					var internalUpdate = TransformToInternalPackageUpdate(allContainers);
					// The list is cleared before being refilled, so it holds only this query's
					// results.
					Updates.Clear();
					foreach (var update in internalUpdate)
					{
						Updates.Add(update);
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "C'est "
		   )]
		private static UpdaterParametersItem TryForgeNewParamsWithLocalEquivalent(
			UpdaterParameters updaterParameters, DeploymentProviderInfos infos, UpdaterParametersItem applicationToUpdate)
		{
			// The query is deferred, so a bad version string makes new Version throw during
			// IsNotNullOrEmpty or First. That exception is caught below, and the item passed in
			// (null from the constructor) is returned.
			try
			{
				var equivalent =
					from app in updaterParameters.RegisteredApplications
					where
						String.Equals(app.ApplicationName, infos.ApplicationInfos.ApplicationName,
						  StringComparison.OrdinalIgnoreCase) &&
						Data.VersionHelper.WithoutRevision(app.CurrentVersion) ==
						Data.VersionHelper.WithoutRevision(new Version(infos.ApplicationInfos.Version))
					select app;
				
				if (EnumerableHelper.IsNotNullOrEmpty(equivalent))
				{
					// The first equivalent is reused and changed in place. It receives the local
					// setup's layer revisions, the client ids of all equivalents and the local
					// model id.
					applicationToUpdate = equivalent.First();
					applicationToUpdate.ClientLayerRevision = infos.SetupInfos.ClientLayerRevision;
					applicationToUpdate.ServicesLayerRevision = infos.SetupInfos.ServiceLayerRevision;
					var ids = new List<string>();
					foreach (var application in equivalent)
					{
						// Union drops duplicates across equivalents: client ids {a,b} and {b,c}
						// give {a,b,c}.
						ids = ids.Union(application.ClientIds).ToList();
					}
					applicationToUpdate.ClientIds.Clear();
					ids.ForEach(id => applicationToUpdate.ClientIds.Add(id));
					applicationToUpdate.ModelIds.Add(infos.SetupInfos.ModeleId.ToString());
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("An error occurred : impossible to create a parameter from local elements. : " + e,
								Diagnostics.TraceLevel.Info);
			}
			return applicationToUpdate;
		}

		/// <summary>
		/// OnlyManifestUpdate packages are filtered out. Each remaining pair becomes an entry
		/// streamed from the description's DownloadService address and carrying its TransactionId.
		/// </summary>
		private static List<InternalPackageUpdateInfos> TransformToInternalPackageUpdate(Dictionary<UpdateDescriptionV1, PackageUpdate> udpates)
		{
			return
				udpates.Where(update => update.Value.PackageDescription.PackageDataType != SetupPackageType.OnlyManifestUpdate).Select(
					update =>
					{
						if (update.Key == null || update.Value == null)
						{
							return null;
						}
						return new InternalPackageUpdateInfos
						{
							FileLocation =
								new UpdateFileLocation
								{
									Protocol = FileTransferProtocol.Stream,
									Address = update.Key.DownloadService.ToString()
								},
							PackageUpdateInformations = update.Value,
							TransactionId = update.Key.TransactionId
						};
					}).Where(result => result != null).ToList();
		}

		/// <summary>
		/// Only empties the shared list; nothing else is released.
		/// </summary>
		public void Dispose()
		{
			Updates.Clear();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns a new list of the Update-type entries; the entries are the same objects held in
		/// Updates.
		/// </summary>
		public List<InternalPackageUpdateInfos> GetSetupUpdates()
		{
			return Updates.Where(udpate => udpate.PackageUpdateInformations.PackageDescription.PackageDataType == SetupPackageType.Update).ToList();
		}

		/// <summary>
		/// Keeps Patch-type entries and builds client and services layer descriptions from the six
		/// property strings, converted with the invariant culture, so "12" gives 12. A missing key
		/// traces a message listing the expected and received keys and notifies DeploymentService
		/// with the transaction id and HResult. Any other failure, such as a non-numeric value, is
		/// traced and notified the same way. In both cases only that patch is dropped; the rest are
		/// still returned.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public List<InternalPatchDescription> GetPatchUpdates()
		{
			return Updates.Where(udpate => udpate.PackageUpdateInformations.PackageDescription.PackageDataType == SetupPackageType.Patch).Select(
					udpate =>
					{
						if (udpate.PackageUpdateInformations == null)
						{
							return null;
						}

						var item = new InternalPatchDescription
						{
							FileLocation = udpate.FileLocation,
							PackageUpdateInformations = udpate.PackageUpdateInformations,
							TransactionId = udpate.TransactionId
						};

						try
						{
							// If a services key is missing after this succeeds, the whole item is
							// still dropped, because the catch returns null.
							item.ClientDescription = new LayerPatchDescription
							{
								Revision =
									Convert.ToInt32(udpate.PackageUpdateInformations.Properties[Key_ClientRevision], CultureInfo.InvariantCulture),
								MinRevision =
									Convert.ToInt32(udpate.PackageUpdateInformations.Properties[Key_ClientMinRevision], CultureInfo.InvariantCulture),
								LastCompatibilityBreakingServicesRevision =
									Convert.ToInt32(udpate.PackageUpdateInformations.Properties[Key_ClientBreakingRevision], CultureInfo.InvariantCulture)
							};

							item.ServiceDescription = new LayerPatchDescription
							{
								Revision =
									Convert.ToInt32(udpate.PackageUpdateInformations.Properties[Key_ServicesRevision], CultureInfo.InvariantCulture),
								MinRevision =
									Convert.ToInt32(udpate.PackageUpdateInformations.Properties[Key_ServicesMinRevision], CultureInfo.InvariantCulture),
								LastCompatibilityBreakingServicesRevision =
									Convert.ToInt32(udpate.PackageUpdateInformations.Properties[Key_ServicesBreakingRevision], CultureInfo.InvariantCulture)
							};
						}

						catch (KeyNotFoundException kex)
						{
							var message = GeneratePatchPropertiesErrorMessage(udpate);
						
							Trace.WriteLine(message, TraceLevel.Info);
							DeploymentService.Notify(udpate.TransactionId, message, kex.HResult);
							return null;
						}
						catch (Exception ex)
						{
							Trace.WriteLine(
								"Erreur bloquante inattendue dans la récupération des données d'un patch pour le paquet : " +
								udpate.PackageUpdateInformations.PackageDescription.Id.GetValueOrDefault() + Environment.NewLine, TraceLevel.Info);
							DeploymentService.Notify(udpate.TransactionId, ex.ToString(), ex.HResult);
							return null;
						}
						return item;
					}).Where(result => result != null).ToList();
		}

		/// <summary>
		/// Returns the ConfigurationUpdate entries as a new list sharing the entries held in
		/// Updates.
		/// </summary>
		public List<InternalPackageUpdateInfos> GetParamsUpdates()
		{
			return Updates.Where(udpate => udpate.PackageUpdateInformations.PackageDescription.PackageDataType == SetupPackageType.ConfigurationUpdate).ToList();
		}

		/// <summary>
		/// Builds the missing-data message from the package id (its default when none), the six
		/// expected keys one per line, and the keys actually received, or "Aucune" when Properties
		/// has none.
		/// </summary>
		private static string GeneratePatchPropertiesErrorMessage(InternalPackageUpdateInfos update)
		{
			var message =
				"Erreur bloquante sur la récupération de données non trouvées dans un patch pour le paquet : " +
				update.PackageUpdateInformations.PackageDescription.Id.GetValueOrDefault() + Environment.NewLine + "Données attendues : " +
				Environment.NewLine + " - "
				+ string.Join(Environment.NewLine + " - ",
							  Key_ClientRevision,
							  Key_ClientMinRevision,
							  Key_ClientBreakingRevision,
							  Key_ServicesRevision,
							  Key_ServicesMinRevision,
							  Key_ServicesBreakingRevision)
				+ Environment.NewLine + Environment.NewLine + "Données reçues : " + Environment.NewLine + " - " +
				(update.PackageUpdateInformations.Properties.Keys.IsEmpty()
					? "Aucune"
					: string.Join(Environment.NewLine + " - ", update.PackageUpdateInformations.Properties.Keys));
			return message;
		}

	}
}
