/*
 * Builds the list behind the update management screen from the updates the updater service has
 * registered for the current application's name and path. Each service record is copied field by
 * field into a ControllableUpdateDescription, and its package setup description and execution
 * information are converted when present. The result is loaded into the module's entities, which
 * are sorted newest download first. A failed call shows its violation messages in an error dialog
 * and yields an empty list, as does a successful call with no value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data.Deployment;
using Lanlavik.Progiciel.Deployment;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Deployment;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    public class UpdateManagementCenterModule : UIListModule<ControllableUpdateDescription, ControllableUpdateDescriptionView>
    {
        public UpdateManagementCenterModule()
        {
            // The sort is added before the first load, so the initial items already appear by
            // DownloadOrderDate, most recent first.
            this.CurrentItems.SortDescriptions.Add(new SortDescription("DownloadOrderDate", ListSortDirection.Descending));
            RefreshData();
        }

        public void RefreshData()
        {
            var elements = GetUpdatesInformation();
            // After a failed service call the list loaded here is empty.
            this.CurrentEntities.LoadFrom(elements);
        }

        private static List<ControllableUpdateDescription> GetUpdatesInformation()
        {
            var updates = Lanlavik.Progiciel.Deployment.UpdaterServiceProxy.GetRegisteredUpdates(
                Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationName,
                Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationPath);

            if (updates.IsSuccess && updates.Value != null)
            {
                return updates.Value.Select(update =>
                    {
                        // UpdateState is cast from the service's numeric value, so the two enums
                        // must keep matching values.
                        ControllableUpdateDescription cUpdate = new ControllableUpdateDescription()
                        {
                            DownloadDescription = new UpdateDescription()
                            {
                                Address = update.DownloadDescription.Url,
                                FileName = update.DownloadDescription.FileName,
                                Hash = update.DownloadDescription.Hash,
                                DownloadEndDate = update.DownloadDescription.DownloadEndDate,
                                DownloadStartDate = update.DownloadDescription.DownloadStartDate,
                                LastErrorMessage = update.DownloadDescription.LastErrorMessage
                            },
                            ErrorMessage = update.ErrorMessage,
                            InstallationDate = update.InstallationDate,
                            IsInstalledAutomatically = update.IsInstalledAutomatically,
                            NameOfInstaller = update.NameOfInstaller,
                            UpdateState = (ControllableUpdateState)update.UpdateState
                        };
                        // Folders are added one by one to the collection that already exists on
                        // cUpdate. A null InstallationFolders would throw here.
                        foreach (string installationFolder in update.InstallationFolders)
                        {
                            cUpdate.InstallationFolders.Add(installationFolder);
                        }

                        // Package data is optional. Without it PackageUpdateDescription stays
                        // unset, and the nested description and execution info are each filled
                        // only when the service supplied them.
                        if (update.PackageDescription != null)
                        {
                            cUpdate.PackageUpdateDescription = new PackageUpdate()
                            {
                                IsValid = update.PackageDescription.IsValid
                            };

                            if (update.PackageDescription.PackageDescription != null)
                            {
                                cUpdate.PackageUpdateDescription.PackageDescription
                                    = DeploymentConverterHelper.GetInternalSetupDescription(update.PackageDescription.PackageDescription);
                            }

                            if (update.PackageDescription.ExecutionInfos != null)
                            {
                                cUpdate.PackageUpdateDescription.ExecutionInfos = new PackageExecutionInfos()
                                {
                                    ApplicationDescription = update.PackageDescription.ExecutionInfos.ApplicationDescription,
                                    CommandLine = update.PackageDescription.ExecutionInfos.CommandLine,
                                    Version = update.PackageDescription.ExecutionInfos.Version
                                };
                            }
                        }

                        return cUpdate;
                    }).ToList();
            }

            if (!updates.IsSuccess)
            {
                DialogBox.Error(String.Join(Environment.NewLine, updates.GetAllViolationMessages()));
            }
            // Reached on failure and on a successful call whose value is null, and both give an
            // empty list.
            return new List<ControllableUpdateDescription>() { };
        }
    }
}
