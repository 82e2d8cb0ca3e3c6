/*
 * Service operations a service host exposes to other applications. Through the directory service
 * held by ServiceApplicationBase.Instance, it looks up addresses of third-party host applications
 * and the application cartography. It also publishes its own external endpoints, its application
 * information and its database list. Every operation answers with a SimpleBusinessResult: ErrorId
 * and ErrorMessage describe an expected failure, and Value carries the data. The directory-backed
 * methods share one guard, returning error 10001 when no directory service is configured. They map
 * an EndpointNotFoundException from the directory to error 10002, while other exceptions are not
 * caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.ServiceModel.Configuration;
using Lanlavik.Progiciel.ServiceModel.Contract;
using Lanlavik.ServiceModel.Cartography;
using static Lanlavik.ServiceModel.Configuration.ConfigDeployment;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// API Service of ServiceHost (Common to applications and Lanlavik.ServiceModel.Host.Administration)
    /// </summary>
    /// <remarks>
    /// Only the ServiceHosters Applications or Services Windows have that contract available for their remote proxy
    /// </remarks>
    public class ExternalServiceManagerV1 : ServiceBase, IExternalServiceManagerV1
    {
        /// <summary>
        /// <para>Public: Allows you to request a web address ServiceHostApplication (IExternalServiceManagerV1).</para>
        /// <para>See the remarks.</para>
        /// </summary>
        /// <remarks>
        /// Input data supplied by the remote client, will verify the identity of the client.
        /// <para>OK, we say this client will register against WCF in a fairly simple, because it was allowed to ask this question.</para>
        /// <para>For identify the client, just block the client is ServiceHostApplication.</para>
        /// <para>in the context of the applications are hosted in ServiceHostApplication, they may not be migrated to another ServiceHostApplication under penalty of broken the navigation between applications.</para>
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public SimpleBusinessResult<Collection<string>> GetAddressesOfTheThirdPartyApplication(string applicationName, ConfigurationTypeV1 configType)
        {
            // Value starts as null, so the early error returns for 10001 and 10003 deliver no
            // collection at all.
            SimpleBusinessResult<Collection<string>> result = new SimpleBusinessResult<Collection<string>> { Value = null };

            Collection<string> returns = new Collection<string>();

            if (ServiceApplicationBase.Instance.LocalApplicationDirectoryService == null)
            {
                result.ErrorId = 10001;
                result.ErrorMessage = "ApplicationDirectory is not configured for this application.";
                Trace.WriteLine(result.ErrorMessage + " (" + result.ErrorId + ")");
                return result;
            }

            try
            {
                SimpleBusinessResult<Collection<Lanlavik.ServiceModel.ApplicationDirectory.ServiceHostApplicationInfosV1>> rep = new SimpleBusinessResult<Collection<Lanlavik.ServiceModel.ApplicationDirectory.ServiceHostApplicationInfosV1>>();
                // Local asks only for locally registered hosts. Any other configuration type
                // queries all registered hosts for the application name.
                if (configType == ConfigurationTypeV1.Local)
                {
                    rep = ServiceApplicationBase.Instance.LocalApplicationDirectoryService.GetRegisteredLocalServiceHostApplications(applicationName);
                }
                else
                {
                    rep = ServiceApplicationBase.Instance.LocalApplicationDirectoryService.GetRegisteredServiceHostApplications(applicationName);
                }

                if (rep.IsSuccess)
                {
                    IEnumerable<Lanlavik.ServiceModel.ApplicationDirectory.ServiceHostApplicationInfosV1> versionsOrders = null;
                    try
                    {
                        // Hosts are sorted in ascending order by parsed Version. For example,
                        // "1.10.0" comes after "1.9.0", which a plain string sort would reverse.
                        // If any ApplicationVersion cannot be parsed, the Version constructor
                        // throws, and the catch keeps the directory's original order instead.
                        versionsOrders = rep.Value.ToList().OrderBy((host) => new Version(host.ApplicationVersion)).ToList();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.ToString());
                        versionsOrders = rep.Value;
                    }
                    foreach (Lanlavik.ServiceModel.ApplicationDirectory.ServiceHostApplicationInfosV1 hostInfo in versionsOrders)
                    {
                        foreach (Lanlavik.ServiceModel.ApplicationDirectory.AccessPointV1 point in hostInfo.PointsOfAccess)
                        {
                            // Only access points whose config type, cast to ConfigurationTypeV1,
                            // equals the requested type are kept. Addresses therefore come out in
                            // host-version order, and duplicates are not removed.
                            if ((ConfigurationTypeV1)point.ConfigType == configType)
                            {
                                returns.Add(point.Address);
                            }
                        }
                    }
                }
                else
                {
                    // An unsuccessful directory answer is passed on as error 10003 with the
                    // directory's own message.
                    result.ErrorId = 10003;
                    result.ErrorMessage = rep.ErrorMessage;
                    Trace.WriteLine(result.ErrorMessage + " (" + result.ErrorId + ")");
                    return result;
                }
            }
            catch (EndpointNotFoundException e)
            {
                // Unlike the other errors, this path does not return early: Value still receives
                // the collection gathered so far, which is empty if the directory call itself
                // failed.
                result.ErrorId = 10002;
                result.ErrorMessage = e.Message;
                Trace.Write(e);
            }

            result.Value = returns;

            return result;
        }

        /// <summary>
        /// Exposing the list of endpoints of the ServiceHostApplication to other client applications
        /// </summary>
        /// <returns>List of public contracts addresses visible to all applications</returns>
        public SimpleBusinessResult<Collection<ExternalServiceEndPointV1>> GetExternalEndPointList(ExternalContextV1 externalContext)
        {
            SimpleBusinessResult<Collection<ExternalServiceEndPointV1>> result = new SimpleBusinessResult<Collection<ExternalServiceEndPointV1>>();
            // Value is always a non-null collection, so callers get an empty list rather than null
            // on every path.
            result.Value = new Collection<ExternalServiceEndPointV1>();

            if (ServiceApplicationBase.Instance.ExternalServiceEndPoints != null) //< null est possible si le service ExternalServiceManagerV1 est local a l'application cliente.
            {
                // A null context skips the check entirely. Otherwise CheckContext must approve it,
                // or error 10004 is returned with an empty list.
                if (externalContext == null || ServiceApplicationBase.Instance.CheckContext(externalContext))
                {
                    //Il s'agit bien ici de publier la liste des adresses publiques des serveurs
                    foreach (Lanlavik.ServiceModel.Activation.Configuration.ServiceEndPoint item in (ServiceApplicationBase.Instance.ExternalServiceEndPoints))
                    {
                        ExternalServiceEndPointV1 endPoint = new ExternalServiceEndPointV1();
                        // Clients receive the address produced for external callers by
                        // GetPublicAddressForExternalClients, paired with the endpoint's contract
                        // name.
                        endPoint.Address = item.GetPublicAddressForExternalClients();
                        endPoint.ContractName = item.Contract;
                        result.Value.Add(endPoint);
                    }
                }
                else
                {
                    result.ErrorId = 10004;
                    result.ErrorMessage = "ServiceHostApplication : CheckContext Fail";
                }
            }

            // When ExternalServiceEndPoints is null, the method reports success with an empty list
            // and no error.
            return result;
        }

        /// <summary>
        /// Get informations about the SerciceHostApplication
        /// </summary>
        /// <returns>Information on the SerciceHostApplication</returns>
        public SimpleBusinessResult<ServiceApplicationDescriptionV1> GetApplicationHostInfos()
        {
            // Copies the static ApplicationInformations values into a new description. The
            // application name goes both to the constructor and to the ApplicationName
            // initializer.
            return new SimpleBusinessResult<ServiceApplicationDescriptionV1>() { Value = new ServiceApplicationDescriptionV1(ApplicationInformations.ApplicationName) { ActivationMinVersion = ApplicationInformations.ActivationMinVersion, ApplicationName = ApplicationInformations.ApplicationName, ApplicationRadical = ApplicationInformations.ApplicationRadical, CurrentBaseVersion = ApplicationInformations.CurrentBaseVersion, ExpiryDate = ApplicationInformations.ExpiryDate, MobileSynchroVersion = ApplicationInformations.MobileSynchroVersion, SetupApplicationName = ApplicationInformations.SetupApplicationName, Version = ApplicationInformations.Version, VersionBaseMax = ApplicationInformations.VersionBaseMax, VersionBaseMin = ApplicationInformations.VersionBaseMin } };
        }

        /// <summary>
        /// Get the database context informations
        /// </summary>
        /// <returns>Database informations (physical dbname, logical dbname)</returns>
        public SimpleBusinessResult<Collection<DataBaseContextV1>> GetDataBaseContextList()
        {
            SimpleBusinessResult<Collection<DataBaseContextV1>> result = new SimpleBusinessResult<Collection<DataBaseContextV1>>();

            Collection<DataBaseContextV1> contextsList = new Collection<DataBaseContextV1>();
            Lanlavik.Data.SqlClient.SqlHelper shelper = new Lanlavik.Data.SqlClient.SqlHelper();
            // Each entry from GetBases is a key/value pair: the Key becomes DataBaseName and the
            // Value becomes DataBaseFileName. No error id is ever set by this method.
            var baselist = shelper.GetBases();
            foreach (var item in baselist)
            {
                DataBaseContextV1 dbcontextItem = new DataBaseContextV1();
                dbcontextItem.DataBaseName = item.Key;
                dbcontextItem.DataBaseFileName = item.Value;
                contextsList.Add(dbcontextItem);
            }
            result.Value = contextsList;
            return result;
        }

        /// <summary>
        /// Get the cartography of the entire application
        /// </summary>
        /// <returns>List of addresses and endpoints</returns>
        public SimpleBusinessResult<ExternalServicesCartographyV1> GetFullCartography()
        {
            SimpleBusinessResult<ExternalServicesCartographyV1> result = new SimpleBusinessResult<ExternalServicesCartographyV1>();
            if (ServiceApplicationBase.Instance.LocalApplicationDirectoryService == null)
            {
                result.ErrorId = 10001;
                result.ErrorMessage = "ApplicationDirectory is not configured for this application.";
                Trace.WriteLine(result.ErrorMessage + " (" + result.ErrorId + ")");
                return result;
            }
            try
            {
                // The directory's result replaces the local one entirely, including its own error
                // fields.
                result = ServiceApplicationBase.Instance.LocalApplicationDirectoryService.GetFullCartography();
            }
            catch (EndpointNotFoundException e)
            {
                // Here the error is written onto the original, empty result, because the
                // assignment above did not complete.
                result.ErrorId = 10002;
                result.ErrorMessage = e.Message;
                Trace.Write(e);
            }
            return result;
        }

        /// <summary>
        /// Get the cartography of the local applicative application (specific service)
        /// </summary>
        /// <returns>List of addresses and endpoints</returns>
        public SimpleBusinessResult<ExternalServicesCartographyV1> GetLocalCartography()
        {
            SimpleBusinessResult<ExternalServicesCartographyV1> result = new SimpleBusinessResult<ExternalServicesCartographyV1>();
            if (ServiceApplicationBase.Instance.LocalApplicationDirectoryService == null)
            {
                result.ErrorId = 10001;
                result.ErrorMessage = "ApplicationDirectory is not configured for this application.";
                Trace.WriteLine(result.ErrorMessage + " (" + result.ErrorId + ")");
                return result;
            }

            try
            {
                // Same flow as GetFullCartography, but restricted to the directory's local
                // cartography.
                result = ServiceApplicationBase.Instance.LocalApplicationDirectoryService.GetLocalCartography();
            }
            catch (EndpointNotFoundException e)
            {
                result.ErrorId = 10002;
                result.ErrorMessage = e.Message;
                Trace.Write(e);
            }

            return result;
        }
    }
}
