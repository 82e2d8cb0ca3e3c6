/*
 * Wraps an update entity for the deployment screens, combining two kinds of properties. Stored
 * values such as state, installation date, folders, installer name and error text are read and
 * written through static property descriptors. Read-only derived properties combine those values
 * with the referenced download description and package description views. The derived properties
 * return display text: a detail text, an icon key, an on-disk state with its tooltip, a log
 * visibility right, a reference date and a multi-line installation report. `DependOn` attributes
 * name the source properties each derived value is tied to. StateOnDisk, StateOnDiskToolTip and
 * the report's size line query the file system on every read instead of caching anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using Lanlavik.Data.Deployment;
using Lanlavik.IO;
using Lanlavik.Rights;
using Lanlavik.Reflection;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows;
using Lanlavik.Windows.Messaging;

namespace Lanlavik.Progiciel.Windows.Deployment
{
  /// <summary>
  /// vue controlable sur la description d'une mise à jour
  /// </summary>
  public class ControllableUpdateDescriptionView : Lanlavik.Windows.Data.EntityViewBase<ControllableUpdateDescription>
  {
    /// <summary>
    /// Accesseur sur l'instance
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityInstanceProperty<ControllableUpdateDescriptionView> ControllableUpdateDescriptionViewInstance = new ViewBase<ControllableUpdateDescription>.EntityInstanceProperty<ControllableUpdateDescriptionView>();

    /// <summary>
    /// Description du téléchargement du package de mise à jour de l'éditeur
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityReferenceProperty<ControllableUpdateDescriptionView, UpdateDescription, UpdateDescriptionView> DownloadDescriptionProperty = new ViewBase<ControllableUpdateDescription>.EntityReferenceProperty<ControllableUpdateDescriptionView, UpdateDescription, UpdateDescriptionView>("DownloadDescription");
    /// <summary>
    /// Description du téléchargement du package de mise à jour de l'éditeur
    /// </summary>
    public UpdateDescriptionView DownloadDescription
    {
      // There is no setter; the referenced view is only read through its descriptor. StateOnDisk,
      // StateOnDiskToolTip, DownloadOrderDate and InstallationReport dereference it directly.
      get { return GetValue<UpdateDescriptionView>(DownloadDescriptionProperty); }
    }
    /// <summary>
    /// Description du package téléchargé
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityReferenceProperty<ControllableUpdateDescriptionView, PackageUpdate, PackageUpdateView> PackageUpdateDescriptionProperty = new ViewBase<ControllableUpdateDescription>.EntityReferenceProperty<ControllableUpdateDescriptionView, PackageUpdate, PackageUpdateView>("PackageUpdateDescription");
    /// <summary>
    /// Description du package téléchargé
    /// </summary>
    public PackageUpdateView PackageUpdateDescription
    {
      // IsValidByPublisher, DetailOfUpdate and InstallationReport each test this for null before
      // reading from it.
      get { return GetValue<PackageUpdateView>(PackageUpdateDescriptionProperty); }
    }
    /// <summary>
    /// Indique si la mise à jour est valide par rapport à la description de l'éditeur
    /// </summary>
    [DependOn("PackageUpdateDescription.IsValid")]
    public bool IsValidByPublisher
    {
      get
      {
        // A missing package counts as invalid, so StateOnDisk falls through to the obsolete text
        // instead of inspecting the disk.
        if (PackageUpdateDescription == null)
        {
          return false;
        }
        return PackageUpdateDescription.IsValid;
      }
    }
    /// <summary>
    /// Etat de la mise à jour pour l'affichage sur l'IHM
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, ControllableUpdateState> UpdateStateProperty = new ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, ControllableUpdateState>("UpdateState");
    /// <summary>
    /// Etat de la mise à jour pour l'affichage sur l'IHM
    /// </summary>
    public ControllableUpdateState UpdateState
    {
      // This state selects the icon key, the log visibility right, which date DownloadOrderDate
      // returns and which branch of InstallationReport is written.
      get { return GetValue<ControllableUpdateState>(UpdateStateProperty); }
      set { SetValue<ControllableUpdateState>(UpdateStateProperty, value); }
    }
    /// <summary>
    /// Date d'installation
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, DateTime?> InstallationDateProperty = new ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, DateTime?>("InstallationDate");
    /// <summary>
    /// Date d'installation
    /// </summary>
    public DateTime? InstallationDate
    {
      // InstallationReport prints this only when it has a value, as the short date followed by the
      // long time.
      get { return GetValue<DateTime?>(InstallationDateProperty); }
      set { SetValue<DateTime?>(InstallationDateProperty, value); }
    }
    /// <summary>
    /// Indique qu'un installation automatique est en cours de lancement
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, bool> IsInstalledAutomaticallyProperty = new ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, bool>("IsInstalledAutomatically");
    /// <summary>
    /// Indique qu'un installation automatique est en cours de lancement
    /// </summary>
    public bool IsInstalledAutomatically
    {
      // In the report, true writes the automatic-installation line; false writes the manual line
      // with NameOfInstaller in parentheses.
      get { return GetValue<bool>(IsInstalledAutomaticallyProperty); }
      set { SetValue<bool>(IsInstalledAutomaticallyProperty, value); }
    }
    /// <summary>
    /// Nom de l'installeur
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, string> NameOfInstallerProperty = new ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, string>("NameOfInstaller");
    /// <summary>
    /// Nom de l'installeur
    /// </summary>
    public string NameOfInstaller
    {
      // Used only in the manual-installation line of the report; a null or empty name leaves the
      // parentheses empty.
      get { return GetValue<string>(NameOfInstallerProperty); }
      set { SetValue<string>(NameOfInstallerProperty, value); }
    }
    /// <summary>
    /// Dossiers d'intallation
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityListPrimitiveProperty<ControllableUpdateDescriptionView, string> InstallationFoldersProperty = new ViewBase<ControllableUpdateDescription>.EntityListPrimitiveProperty<ControllableUpdateDescriptionView, string>("InstallationFolders");
    /// <summary>
    /// Dossiers d'intallation
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public IList<string> InstallationFolders
    {
      // InstallationReport calls `Any()` on this list in the installation-failure branches, so it
      // must be non-null whenever the state is InstallationImpossible or InstallationFailed.
      get { return GetValue<IList<string>>(InstallationFoldersProperty); }
      set { SetValue<IList<string>>(InstallationFoldersProperty, value); }
    }
    /// <summary>
    /// Message d'erreur lors de l'installation
    /// </summary>
    public static readonly ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, string> ErrorMessageProperty = new ViewBase<ControllableUpdateDescription>.EntityValueProperty<ControllableUpdateDescriptionView, string>("ErrorMessage");
    /// <summary>
    /// Message d'erreur lors de l'installation
    /// </summary>
    public string ErrorMessage
    {
      // For DownloadFailed the report always prints this, even when empty. For the two
      // installation-failure states it is printed only when non-empty.
      get { return GetValue<string>(ErrorMessageProperty); }
      set { SetValue<string>(ErrorMessageProperty, value); }
    }

    /// <summary>
    /// Détails de la mise a jour
    /// </summary>
    /// <value>The detail of update.</value>
    public string DetailOfUpdate
    {
      get
      {
        // Returned as-is when there is no package view or no package description behind it.
        string resDetail = string.Empty;
        if((PackageUpdateDescription != null) && (PackageUpdateDescription.PackageDescription != null))
        {
          DateTime dateValidityMin = PackageUpdateDescription.PackageDescription.ValidityMinDate;          

          string stringDetail = PackageUpdateDescription.PackageDescription.Information;
          if(!string.IsNullOrEmpty(stringDetail))
          {
            // HTML markup is converted to plain text first, then entities are decoded below, so
            // text like "&amp;" shows as "&".
            stringDetail = HtmlContentParsingHelper.ConvertHtmlToText(stringDetail);
            StringBuilder orderedDetail = new StringBuilder();
            orderedDetail.Append(dateValidityMin.ToShortDateString()).AppendLine();
            orderedDetail.AppendLine(stringDetail);
          }          
          // Decoding runs even when Information was null or empty, so in that case the result is
          // whatever HtmlDecode returns for that input rather than resDetail.
          string properDetail = WebUtility.HtmlDecode(stringDetail);
          return properDetail;
        }
        return resDetail;
      }
    }

    /// <summary>
    /// Icône pour l'état
    /// </summary>
    [DependOn("UpdateState")]
    public string IconForUpdateState
    {
      get
      {
          // Returns an icon resource key, not a path. InstallationImpossible maps to the alert
          // key, InstallationFailed and DownloadFailed both map to the error key, and every other
          // state yields an empty string, meaning no icon.
          if( (this.UpdateState == ControllableUpdateState.InstallationImpossible))
          {
            return "IconeAlerte1";
          }
          else if( (this.UpdateState == ControllableUpdateState.InstallationFailed))
          {
            return "IconeErreur";
          }
          else if ((this.UpdateState == ControllableUpdateState.DownloadFailed))
          {
            return "IconeErreur";
          }
          else
          {
            return string.Empty;
          }
      }
    }

    /// <summary>
    /// indique l'état du package sur le poste
    /// </summary>
    /// <value>
    /// Etat du package sur le poste
    /// </value>
    [DependOn("IsValidByPublisher")]
    public string StateOnDisk
    {
      get
      {
        // A running download takes precedence over every other check, so the downloading text
        // shows even if the package is valid and the file already exists.
        if (this.DownloadDescription.DownloadRunning)
        {
          return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskDownloading");
        }
        
        if (this.IsValidByPublisher)
        {
          // This uses FullPathName like the tooltip, so the two lookups point to the same path.
          FileInfo downloadFile = new FileInfo(this.DownloadDescription.FullPathName);
          // Existence is checked on each read, so a file deleted after download shows as removed
          // the next time the property is read.
          if (downloadFile.Exists)
          {
            // The format prints the numeric part with at most two decimals, then a space and the
            // second argument: 12.5 renders as "12.5", 12.0 as "12" and 3.14159 as "3.14".
            string sizeOnDisk = Lanlavik.IO.FileUtils.GetFormattedLength(downloadFile, "{0:0.##} {1}");
            return sizeOnDisk;
          }

          // The package is valid by publisher, but its file is no longer on disk.
          return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskRemoved");
        }

        // Reached for any invalid or missing package when no download is running, whatever is on
        // disk.
        return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskObsolete");
      }
    }
    
    /// <summary>
    /// indique l'état du package sur le poste
    /// </summary>
    /// <value>
    /// Etat du package sur le poste
    /// </value>
    [DependOn("StateOnDisk")]
    public string StateOnDiskToolTip
    {
      get
      {
        // The branch order matches StateOnDisk: a running download first, then publisher validity,
        // then the file check.
        if (this.DownloadDescription.DownloadRunning)
        {
          return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskDownloadingDetail");
        }

        if (this.IsValidByPublisher)
        {
          FileInfo downloadFile = new FileInfo(this.DownloadDescription.FullPathName);
          if (downloadFile.Exists)
          {
            // The full path is passed as a format argument to the resource string, so the tooltip
            // shows where the ready file sits.
            return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskReadyToInstallDetail", this.DownloadDescription.FullPathName);
          }

          // A valid package with no file on disk gets the ObsoleteDetail key here.
          return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskObsoleteDetail");
        }

        // Reached only when no download is running and the package is not valid. A previous
        // download selects RemovedDetail; otherwise the tooltip is empty.
        if(DownloadDescription.AlreadyDownloaded)
        {
          return FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.StateOnDiskRemovedDetail");
        }

        return string.Empty;
      }
    }    
    /// <summary>
    /// indique si on affiche la log d'installation
    /// </summary>
    [DependOn("UpdateState")]
    public RightType InstallationLogRightType
    {
      get
      {
        // The log is allowed only for the three failure states. Every other state, including
        // Available, yields Cancelled.
        if (this.UpdateState == ControllableUpdateState.DownloadFailed || this.UpdateState == ControllableUpdateState.InstallationFailed|| this.UpdateState == ControllableUpdateState.InstallationImpossible)
        {
          return RightType.Allowed;
        }

        return RightType.Cancelled;
      }
    }

    /// <summary>
    /// date
    /// </summary>
    [DependOn("DownloadDescription.DownloadStartDate")]
    [DependOn("DownloadDescription.DownloadEndDate")]
    public DateTime? DownloadOrderDate
    {
      get
      {
        // For an Available update the start date is returned; any other state gets the end date.
        // Either may be null.
        if (this.UpdateState == ControllableUpdateState.Available)
        {          
          return this.DownloadDescription.DownloadStartDate;
        }
        return this.DownloadDescription.DownloadEndDate;
      }
    }

    /// <summary>
    /// Rapport d'installation
    /// </summary>
    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="Lanlavik.StringHelper.AppendMessage(System.Text.StringBuilder,System.String)")]
    public string InstallationReport 
    {
      get
      {
        // Lines are appended in a fixed order: the download end date, a package block, then a
        // state-specific block. Any part whose data is absent is skipped.
        StringBuilder rapport = new StringBuilder();

        // Only this first line goes through StringHelper.AppendMessage; every later line uses
        // AppendLine directly.
        if(this.DownloadDescription.DownloadEndDate != null)
        {
          StringHelper.AppendMessage(
            rapport,FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.DownloadEndDate")
            + " : " + this.DownloadDescription.DownloadEndDate.Value.ToShortDateString() + " " + this.DownloadDescription.DownloadEndDate.Value.ToLongTimeString());         
        }
        // The package block lists validity start date, title, version, size when a path is known,
        // and the local machine name. It is skipped entirely without a package description.
        if( (this.PackageUpdateDescription!=null) && (this.PackageUpdateDescription.PackageDescription!=null))
        {
          rapport.AppendLine(
            FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.ValidityStartDate")
            + " : " + this.PackageUpdateDescription.PackageDescription.ValidityMinDate.ToShortDateString() +
            " " + this.PackageUpdateDescription.PackageDescription.ValidityMinDate.ToLongTimeString());
          rapport.AppendLine(
            FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.UpdateTitle")
            + " : " + this.PackageUpdateDescription.PackageDescription.Title);
          rapport.AppendLine(
            FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.UpdateVersion")
            + " : " + this.PackageUpdateDescription.PackageDescription.Version);
          // The size line is written only when a download path is known, and the file is measured
          // afresh with the same format as StateOnDisk.
          if(!String.IsNullOrEmpty(this.DownloadDescription.FullPathName))
          {
            rapport.AppendLine(
              FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.UpdateSize") + " : " +
              FileUtils.GetFormattedLength(new FileInfo(this.DownloadDescription.FullPathName), "{0:0.##} {1}"));
          }
          rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.MachineName") + " : " + System.Environment.MachineName);
        } 

        // DownloadFailed adds the start date and the error; the two installation-failure states
        // add installation details. Other states add nothing after the package block.
        if(this.UpdateState == ControllableUpdateState.DownloadFailed)
        {
          
          if(this.DownloadDescription.DownloadStartDate != null)
          {
            rapport.AppendLine(
              FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.DownloadStartDate") + " : "
              + this.DownloadDescription.DownloadStartDate.Value.ToShortDateString() + " "
              + this.DownloadDescription.DownloadStartDate.Value.ToLongTimeString());
          }
          // The blank line separates the dates above from the error message heading.
          rapport.AppendLine();
          rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.ErrorMessage") + " : ");
          rapport.AppendLine(this.ErrorMessage);
        }
        else if (this.UpdateState == ControllableUpdateState.InstallationImpossible || this.UpdateState == ControllableUpdateState.InstallationFailed)
        {
          if(this.InstallationDate != null)
          {
            rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.InstallationDate") + " : "
              + this.InstallationDate.Value.ToShortDateString() + " "
              + this.InstallationDate.Value.ToLongTimeString());
          }
          // Each folder is written on its own line under a single heading.
          if(this.InstallationFolders.Any())
          {
            rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.InstallationFolders") + " : ");
            foreach(string folder in this.InstallationFolders)
            {
              rapport.AppendLine(folder);
            }
          }
          if(this.IsInstalledAutomatically)
          {
            rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.AutomaticInstallation") +" : Installation automatique");
          }
          else
          {
            rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.ManualInstallation") +" : Installation manuelle(" + this.NameOfInstaller + ")");
          }  

          // Unlike the download-failure branch, the error heading is written only when there is
          // error text to show.
          if(!string.IsNullOrEmpty(this.ErrorMessage))
          {
            rapport.AppendLine();
            rapport.AppendLine(FrameworkResources.Instance.GetString("Deployment.UpdateManagementCenterForm.ErrorMessage") + " : ");
            rapport.AppendLine(this.ErrorMessage);
          }
        }                                
        // The result can be an empty string, for example an Available update with no end date and
        // no package description.
        return rapport.ToString();
      }
    }
  }
}
