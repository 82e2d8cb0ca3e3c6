/*
 * Converts between the V1 deployment contracts exchanged with external callers and the internal
 * deployment types, with one extension method per direction for setup descriptions, provider
 * infos, package execution infos and package updates. Every method returns null for null input and
 * otherwise builds a new object field by field. Enumerations cross the boundary as integers and
 * are cast on each side, so the numeric values of the internal enums and of the V1 ints must stay
 * aligned. Setup descriptions convert their nested package descriptions recursively, and package
 * updates reuse the setup description and execution infos converters for their parts.
 */
using System.Collections.Generic;
using System;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.Platform;

namespace Lanlavik.Progiciel.Deployment
{
  /// <summary>
  /// Command to convert external bind deployment contracts (V1) to inner type
  /// </summary>
  internal static class DeploymentConverter
  {
    /// <summary>
    /// Convert external Setupd description to SteupDescription
    /// </summary>
    /// <param name="description">description to convert</param>
    /// <returns>SteupDescription built from Setupd description</returns>
    public static SetupDescription GetSetupDescription(this SetupDescriptionV1 description)
    {
      // Null maps to null, which also means a null nested element stays null in the converted
      // list.
      if (description == null)
      {
        return null;
      }

      // Package type, platform and update type are cast from int. C# does not check the value, so
      // an int with no matching member produces an unnamed enum value rather than an error.
      SetupDescription result = new SetupDescription
                                {
                                  FullSetup = description.FullSetup,
                                  Id = description.Id,
                                  Information = description.Information,
                                  Title = description.Title,
                                  PackageDataType = (SetupPackageType)description.PackageDataType,
                                  Platform = (OSPlatformEnum)description.Platform,
                                  UpdateType = (SetupUpdateLevel)description.UpdateType,
                                  ValidityMaxDate = description.ValidityMaxDate,
                                  ValidityMinDate = description.ValidityMinDate,
                                  Version = description.Version,
                                  VersionMax = description.VersionMax,
                                  VersionMin = description.VersionMin
                                };

      // OS versions are added one by one to the collection the new object exposes. The external
      // list is read without a null check.
      foreach (string s in description.OSVersions)
      {
        result.OSVersions.Add(s);
      }

      // Unlike OSVersions, the nested package list may be null on the external side, in which case
      // the result's own list is left untouched.
      if (description.PackagesDescriptions != null)
      {
        foreach (SetupDescriptionV1 externalSubDescription in description.PackagesDescriptions)
        {
          // This recursive call converts each nested V1 description through this same method, so a
          // tree of any depth is converted and a null element becomes a null entry.
          result.PackagesDescriptions.Add(externalSubDescription.GetSetupDescription());
        }
      }

      return result;
    }

    /// <summary>
    /// Convert SetupDescription to external setup description
    /// </summary>
    /// <param name="description">SetupDescription to convert</param>
    /// <returns>Setup description from a SetupDescription</returns>
    public static SetupDescriptionV1 GetExternalSetupDescription(this SetupDescription description)
    {
      if (description == null)
      {
        return null;
      }

      // Id is unwrapped through its Value property, so the internal description must have an Id
      // set. The enums are cast to int, giving the numbers that the inward conversion casts back.
      SetupDescriptionV1 result = new SetupDescriptionV1
                                  {
                                    FullSetup = description.FullSetup,
                                    Id = description.Id.Value,
                                    Information = description.Information,
                                    Title = description.Title,
                                    PackageDataType = (int)description.PackageDataType,
                                    Platform = (int)description.Platform,
                                    UpdateType = (int)description.UpdateType,
                                    ValidityMaxDate = description.ValidityMaxDate,
                                    ValidityMinDate = description.ValidityMinDate,
                                    Version = description.Version,
                                    VersionMax = description.VersionMax,
                                    VersionMin = description.VersionMin
                                  };
      // OS versions are copied one by one into the V1 object's collection.
      foreach (string s in description.OSVersions)
      {
        result.OSVersions.Add(s);
      }

      // Here the nested list is iterated without a null check, and each element goes through this
      // method recursively; null elements come out as null entries.
      foreach (SetupDescription subDescription in description.PackagesDescriptions)
      {
        result.PackagesDescriptions.Add(subDescription.GetExternalSetupDescription());
      }

      return result;
    }

    /// <summary>
    /// Convert external deployment provider infos to internal deployment provider infos
    /// </summary>
    /// <param name="infos">Infos to convert</param>
    /// <returns>Internal deployment provider infos built from external ones</returns>
    public static DeploymentProviderInfos GetDeploymentProviderInfos(this DeploymentProviderInfosV1 infos)
    {
      if (infos == null)
      {
        return null;
      }

      // ApplicationInfos is rebuilt field by field as a new ApplicationDescription. The external
      // ApplicationInfos, SetupInfos and OSMachine are all dereferenced, so they must be present
      // whenever infos itself is not null.
      DeploymentProviderInfos deploymentProviderInfos = new DeploymentProviderInfos
                                           {
                                             ApplicationInfos =
                                               new ApplicationDescription
                                               {
                                                 ApplicationName = infos.ApplicationInfos.ApplicationName,
                                                 Version = infos.ApplicationInfos.Version,
                                                 SetupApplicationName = infos.ApplicationInfos.SetupApplicationName,
                                                 CurrentBaseVersion =
                                                   infos.ApplicationInfos.CurrentBaseVersion,
                                                 SetupCulture = infos.ApplicationInfos.SetupCulture,
                                                 IsHosted = infos.ApplicationInfos.IsHosted
                                               }
                                           };
      // SetupInfos is built through its constructor with positional arguments, so their order must
      // match the constructor's parameters, and a swap between two arguments of the same type
      // would still compile.
      deploymentProviderInfos.SetupInfos = new SetupInfos(
          infos.SetupInfos.ClientLayer,
          infos.SetupInfos.ServiceLayer,
          infos.SetupInfos.DatabaseLayer,
          infos.SetupInfos.ClientLayerRevision,
          infos.SetupInfos.ServiceLayerRevision,
          infos.SetupInfos.ClientLastCompatibilityBreakingServicesRevision,
          infos.SetupInfos.ServiceLastCompatibilityBreakingServicesRevision,
          infos.SetupInfos.ServerServicesRevision,
          infos.SetupInfos.ServerLastCompatibilityBreakingServicesRevision,
          infos.SetupInfos.ModeleId,
          new OSInformation
          {
            NumVersion = infos.SetupInfos.OSMachine.NumVersion,
            Platform =
              (OSPlatformEnum)infos.SetupInfos.OSMachine.Platform,
            ServicePack = infos.SetupInfos.OSMachine.ServicePack,
            IsServerOS = infos.SetupInfos.OSMachine.IsServerOS
          },
          infos.SetupInfos.LocalConnectionTest,
          infos.SetupInfos.IsUsingRemoteServices);
      return deploymentProviderInfos;
    }

    /// <summary>
    /// Convert internal deployment provider infos to external deployment provider infos
    /// </summary>
    /// <param name="infos">internal infos to convert</param>
    /// <returns>External deployment provider infos built from internal ones</returns>
    public static DeploymentProviderInfosV1 GetExternalDeploymentProviderInfos(this DeploymentProviderInfos infos)
    {
      if (infos == null)
      {
        return null;
      }

      // Mirrors GetDeploymentProviderInfos: the application infos are copied into a new
      // ApplicationDescriptionV1, and the internal ApplicationInfos, SetupInfos and OSMachine must
      // be non-null.
      DeploymentProviderInfosV1 deploymentProviderInfos = new DeploymentProviderInfosV1
                                       {
                                         ApplicationInfos = new ApplicationDescriptionV1
                                                            {
                                                              ApplicationName = infos.ApplicationInfos.ApplicationName,
                                                              Version = infos.ApplicationInfos.Version,
                                                              SetupApplicationName = infos.ApplicationInfos.SetupApplicationName,
                                                              CurrentBaseVersion = infos.ApplicationInfos.CurrentBaseVersion,
                                                              SetupCulture = infos.ApplicationInfos.SetupCulture,
                                                              IsHosted = infos.ApplicationInfos.IsHosted
                                                            },
                                       };
      // Uses the same positional order as the inward conversion, and the OS platform goes back out
      // as an int.
      deploymentProviderInfos.SetupInfos = new SetupInfosV1(
          infos.SetupInfos.ClientLayer,
          infos.SetupInfos.ServiceLayer,
          infos.SetupInfos.DatabaseLayer,
          infos.SetupInfos.ClientLayerRevision,
          infos.SetupInfos.ServiceLayerRevision,
          infos.SetupInfos.ClientLastCompatibilityBreakingServicesRevision,
          infos.SetupInfos.ServiceLastCompatibilityBreakingServicesRevision,
          infos.SetupInfos.ServerServicesRevision,
          infos.SetupInfos.ServerLastCompatibilityBreakingServicesRevision,
          infos.SetupInfos.ModeleId,
          new OSInformationV1
            {
                NumVersion = infos.SetupInfos.OSMachine.NumVersion,
                Platform = (int)infos.SetupInfos.OSMachine.Platform,
                ServicePack = infos.SetupInfos.OSMachine.ServicePack,
                IsServerOS = infos.SetupInfos.OSMachine.IsServerOS
            },
          infos.SetupInfos.LocalConnectionTest,
          infos.SetupInfos.IsUsingRemoteServices);
      return deploymentProviderInfos;
    }

    /// <summary>
    /// Convert internal PackageExecutionInfos infos to external PackageExecutionInfos infos
    /// </summary>
    /// <param name="executionInfos">internal PackageExecutionInfos structure to convert</param>
    /// <returns>External PackageExecutionInfos structure built from internal ones</returns>
    public static PackageExecutionInfosV1 GetExternalPackageExecutionInfos(this PackageExecutionInfos executionInfos)
    {
      if (executionInfos == null)
      {
        return null;
      }

      // The three fields are assigned as they are, with no nested conversion.
      return new PackageExecutionInfosV1
      {
        ApplicationDescription = executionInfos.ApplicationDescription,
        CommandLine = executionInfos.CommandLine,
        Version = executionInfos.Version
      };
    }

    /// <summary>
    /// Convert external PackageExecutionInfos infos to internal PackageExecutionInfos infos
    /// </summary>
    /// <param name="executionInfos">external PackageExecutionInfos structure to convert</param>
    /// <returns>Internal PackageExecutionInfos structure built from external ones</returns>
    public static PackageExecutionInfos GetPackageExecutionInfos(this PackageExecutionInfosV1 executionInfos)
    {
      if (executionInfos == null)
      {
        return null;
      }

      // Inverse of GetExternalPackageExecutionInfos, copying the same three fields.
      return new PackageExecutionInfos
      {
        ApplicationDescription = executionInfos.ApplicationDescription,
        CommandLine = executionInfos.CommandLine,
        Version = executionInfos.Version
      };
    }

    /// <summary>
    /// Convert internal PackageUpdate infos to external PackageUpdate infos
    /// </summary>
    /// <param name="packageUpdate">PackageUpdate structure to convert</param>
    /// <returns>External PackageUpdate structure built from internal ones</returns>
    public static PackageUpdateV1 GetExternalPackageUpdate(this PackageUpdate packageUpdate)
    {
      if (packageUpdate == null)
      {
        return null;
      }

      // Execution infos and package description go through their own converters, so a null part
      // stays null. Properties is copied into a new dictionary so that the V1 object does not
      // share the internal one, and a null Properties would make the Dictionary constructor throw.
      return new PackageUpdateV1
      {
        ExecutionInfos = packageUpdate.ExecutionInfos.GetExternalPackageExecutionInfos(),
        PackageDescription = packageUpdate.PackageDescription.GetExternalSetupDescription(),
        IsValid = packageUpdate.IsValid,
        Properties = new Dictionary<string, string>(packageUpdate.Properties)
      };
    }


    /// <summary>
    /// Convert external PackageUpdate infos to internal PackageUpdate infos
    /// </summary>
    /// <param name="packageUpdate">PackageUpdate structure to convert</param>
    /// <returns>Internal PackageUpdate structure built from external ones</returns>
    public static PackageUpdate GetPackageUpdate(this PackageUpdateV1 packageUpdate)
    {
      if (packageUpdate == null)
      {
        return null;
      }

      // Same as GetExternalPackageUpdate in the other direction: the nested parts are converted,
      // and the Properties entries are copied into a new dictionary, so the source Properties must
      // not be null.
      return new PackageUpdate()
      {
        ExecutionInfos = packageUpdate.ExecutionInfos.GetPackageExecutionInfos(),
        PackageDescription = packageUpdate.PackageDescription.GetSetupDescription(),
        IsValid = packageUpdate.IsValid,
        Properties = new Dictionary<string, string>(packageUpdate.Properties)
      };
    }
  }
}
