using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
/// <summary>
/// This code is also part of the PO.Core.Contracts library.
/// It must be imported to allow the client to communicate with WCF Services.
/// WARNING : DO NOT MODIFY THIS CODE
/// </summary>
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    ///<summary>
    /// La méthode "GenerateProxies" de PORC a généré, à partir de l'interface de service "IService", une implémentation de proxie. <br />
    /// Cette implémentation permet d'accéder au service depuis le composant de présentation.
    ///</summary>
    public class IPigletMortalityService_Proxy : ServiceProxyBase<IPigletMortalityService>, IPigletMortalityService
    {
        #region Constructeurs
        /// <summary>
        /// Nothing is done here beyond handing the endpoint name, configuration file, client
        /// context and service provider to ServiceProxyBase, which is where the channel is set up.
        /// </summary>
        public IPigletMortalityService_Proxy(String endpointConfigurationName, String wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion Constructeurs
        #region Proxy
        #region LoadPigletMortalitiesLoaded
        /// <summary>
        /// Every operation below uses one pattern: BeforeCall, the call through InnerInterface, at
        /// most one repeat of that call after a non-fault exception, and AfterCall in the finally
        /// block whichever way the method exits.
        /// </summary>
        public virtual BusinessResult<PigletMortalityLoaded> LoadPigletMortalitiesLoaded(Guid farmGroupId, Guid farmId)
        {
            // The operation name given here must be the same string passed to AfterCall in the
            // finally block, so that both hooks see one name for one call.
            BeforeCall("LoadPigletMortalitiesLoaded");
            try
            {
                // The BusinessResult is returned just as the service sent it; this proxy never
                // looks at its content.
                BusinessResult<PigletMortalityLoaded> result = InnerInterface.LoadPigletMortalitiesLoaded(farmGroupId, farmId);
                return result;
            }
            catch (FaultException ex)
            {
                // A FaultException means the server answered with an error, so the call is never
                // repeated; OnFaultException sees it first and the bare throw then rethrows it
                // with its stack trace kept.
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    // The second try repeats the same call with the same arguments, so the call
                    // runs at most twice per invocation and a failing repeat is never followed by
                    // a third attempt.
                    try
                    {
                        BusinessResult<PigletMortalityLoaded> result = InnerInterface.LoadPigletMortalitiesLoaded(farmGroupId, farmId);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        // OnExceptionSecondCall is given the exception from the repeated call, and
                        // that exception, not the first one, is what the caller receives when it
                        // does not throw one itself.
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                // This rethrows the first exception in the case where OnExceptionCall returned
                // false without throwing.
                throw;
            }
            finally
            {
                // Being in finally, AfterCall also runs when an exception leaves the method, so it
                // must not assume the call succeeded.
                AfterCall("LoadPigletMortalitiesLoaded");
            }
        }
        #endregion LoadPigletMortalitiesLoaded
        #region LoadPigletMortalities
        public virtual BusinessResult<List<PigletMortality>> LoadPigletMortalities(Guid farmId)
        {
            BeforeCall("LoadPigletMortalities");
            try
            {
                BusinessResult<List<PigletMortality>> result = InnerInterface.LoadPigletMortalities(farmId);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult<List<PigletMortality>> result = InnerInterface.LoadPigletMortalities(farmId);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadPigletMortalities");
            }
        }
        #endregion LoadPigletMortalities
        #region AddPigletMortalities
        /// <summary>
        /// When the first attempt fails with a communication error, the server may already have
        /// stored the records, so a repeat may add them a second time unless the service guards
        /// against it.
        /// </summary>
        public virtual BusinessResult AddPigletMortalities(Guid farmId, List<PigletMortality> pigletMortalities)
        {
            BeforeCall("AddPigletMortalities");
            try
            {
                BusinessResult result = InnerInterface.AddPigletMortalities(farmId, pigletMortalities);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult result = InnerInterface.AddPigletMortalities(farmId, pigletMortalities);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("AddPigletMortalities");
            }
        }
        #endregion AddPigletMortalities
        #region UpdatePigletMortality
        /// <summary>
        /// Fault and communication errors are handled here in the same way as in the methods above.
        /// </summary>
        public virtual BusinessResult UpdatePigletMortality(Guid farmId, PigletMortality pigletMortality)
        {
            BeforeCall("UpdatePigletMortality");
            try
            {
                BusinessResult result = InnerInterface.UpdatePigletMortality(farmId, pigletMortality);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult result = InnerInterface.UpdatePigletMortality(farmId, pigletMortality);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("UpdatePigletMortality");
            }
        }
        #endregion UpdatePigletMortality
        #region DeletePigletMortalities
        /// <summary>
        /// The result carries a list of Guids; this proxy passes that list through without
        /// comparing it with deletedIds.
        /// </summary>
        public virtual BusinessResult<List<Guid>> DeletePigletMortalities(List<Guid> deletedIds)
        {
            BeforeCall("DeletePigletMortalities");
            try
            {
                // If the first attempt failed after the server had deleted some records, the
                // repeat sends the same deletedIds again.
                BusinessResult<List<Guid>> result = InnerInterface.DeletePigletMortalities(deletedIds);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult<List<Guid>> result = InnerInterface.DeletePigletMortalities(deletedIds);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("DeletePigletMortalities");
            }
        }
        #endregion DeletePigletMortalities
        #region CheckPigletMortalities
        /// <summary>
        /// A call that only checks values with no write can be repeated with no effect on stored
        /// data, provided the service itself only reads.
        /// </summary>
        public virtual BusinessResult CheckPigletMortalities(List<PigletMortalityValue> pigletMortalityValues)
        {
            BeforeCall("CheckPigletMortalities");
            try
            {
                BusinessResult result = InnerInterface.CheckPigletMortalities(pigletMortalityValues);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult result = InnerInterface.CheckPigletMortalities(pigletMortalityValues);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("CheckPigletMortalities");
            }
        }
        #endregion CheckPigletMortalities
        #region LoadRepositoryPigletMortalities
        /// <summary>
        /// Loads by repository id rather than farm id; the error handling is the same as for the
        /// other loads.
        /// </summary>
        public virtual BusinessResult<List<RepositoryPigletMortality>> LoadRepositoryPigletMortalities(Guid repositoryId)
        {
            BeforeCall("LoadRepositoryPigletMortalities");
            try
            {
                BusinessResult<List<RepositoryPigletMortality>> result = InnerInterface.LoadRepositoryPigletMortalities(repositoryId);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult<List<RepositoryPigletMortality>> result = InnerInterface.LoadRepositoryPigletMortalities(repositoryId);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadRepositoryPigletMortalities");
            }
        }
        #endregion LoadRepositoryPigletMortalities
        #region LoadPigletMortalityValues
        /// <summary>
        /// The result maps a Guid to a list of values; this proxy does not check that every id in
        /// breedingEventIds has an entry.
        /// </summary>
        public virtual BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> LoadPigletMortalityValues(List<Guid> breedingEventIds)
        {
            BeforeCall("LoadPigletMortalityValues");
            try
            {
                BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> result = InnerInterface.LoadPigletMortalityValues(breedingEventIds);
                return result;
            }
            catch (FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            //This Catch manages communication errors
            catch (Exception ex)
            {
                //If this function returns "True", it means that we have to retry the calling
                //If not, this function has thrown an exception
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> result = InnerInterface.LoadPigletMortalityValues(breedingEventIds);
                        return result;
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadPigletMortalityValues");
            }
        }
        #endregion LoadPigletMortalityValues
        #endregion Proxy
    }
}
