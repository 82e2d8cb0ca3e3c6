using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Porc.Core.Breeding.Lists;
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
    public class ICullingCauseFamilyService_Proxy : ServiceProxyBase<ICullingCauseFamilyService>, ICullingCauseFamilyService
    {
        #region Constructeurs
        /// <summary>
        /// As in the piglet mortality proxy, the whole setup is left to ServiceProxyBase.
        /// </summary>
        public ICullingCauseFamilyService_Proxy(String endpointConfigurationName, String wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion Constructeurs
        #region Proxy
        #region LoadCullingCauseFamilies
        /// <summary>
        /// Every operation in this class follows the same steps as the piglet mortality proxy:
        /// hooks before and after, fault errors rethrown with no repeat, and one repeat after a
        /// communication error when OnExceptionCall returns true.
        /// </summary>
        public virtual BusinessResult<List<CullingCauseFamily>> LoadCullingCauseFamilies(Guid farmId)
        {
            BeforeCall("LoadCullingCauseFamilies");
            try
            {
                BusinessResult<List<CullingCauseFamily>> result = InnerInterface.LoadCullingCauseFamilies(farmId);
                return result;
            }
            catch (FaultException ex)
            {
                // Server faults skip the repeat, so a business rule rejection reaches the caller
                // after a single attempt.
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
                    // The repeat uses the same farmId; the call is made at most twice in total.
                    try
                    {
                        BusinessResult<List<CullingCauseFamily>> result = InnerInterface.LoadCullingCauseFamilies(farmId);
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
                AfterCall("LoadCullingCauseFamilies");
            }
        }
        #endregion LoadCullingCauseFamilies
        #region LoadCullingCauseFamily
        /// <summary>
        /// Loads a single family by its id; the error handling is the same as for the list load.
        /// </summary>
        public virtual BusinessResult<CullingCauseFamily> LoadCullingCauseFamily(Guid id)
        {
            BeforeCall("LoadCullingCauseFamily");
            try
            {
                BusinessResult<CullingCauseFamily> result = InnerInterface.LoadCullingCauseFamily(id);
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
                        BusinessResult<CullingCauseFamily> result = InnerInterface.LoadCullingCauseFamily(id);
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
                AfterCall("LoadCullingCauseFamily");
            }
        }
        #endregion LoadCullingCauseFamily
        #region AddCullingCauseFamily
        /// <summary>
        /// If the first attempt fails after the server has stored the family, repeating it may add
        /// the family again.
        /// </summary>
        public virtual BusinessResult AddCullingCauseFamily(Guid farmId, CullingCauseFamily family)
        {
            BeforeCall("AddCullingCauseFamily");
            try
            {
                BusinessResult result = InnerInterface.AddCullingCauseFamily(farmId, family);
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
                        BusinessResult result = InnerInterface.AddCullingCauseFamily(farmId, family);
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
                AfterCall("AddCullingCauseFamily");
            }
        }
        #endregion AddCullingCauseFamily
        #region UpdateCullingCauseFamily
        /// <summary>
        /// Passing the same family again in the repeat gives the same state on the server, as long
        /// as the service applies the update by replacing the stored values.
        /// </summary>
        public virtual BusinessResult UpdateCullingCauseFamily(CullingCauseFamily family)
        {
            BeforeCall("UpdateCullingCauseFamily");
            try
            {
                BusinessResult result = InnerInterface.UpdateCullingCauseFamily(family);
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
                        BusinessResult result = InnerInterface.UpdateCullingCauseFamily(family);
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
                AfterCall("UpdateCullingCauseFamily");
            }
        }
        #endregion UpdateCullingCauseFamily
        #region DeleteCullingCauseFamilies
        /// <summary>
        /// The Guid list in the result comes straight from the service; this proxy never compares
        /// it with ids.
        /// </summary>
        public virtual BusinessResult<List<Guid>> DeleteCullingCauseFamilies(List<Guid> ids)
        {
            BeforeCall("DeleteCullingCauseFamilies");
            try
            {
                BusinessResult<List<Guid>> result = InnerInterface.DeleteCullingCauseFamilies(ids);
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
                        // The repeat sends every id in ids again, including any the first attempt
                        // may already have deleted.
                        BusinessResult<List<Guid>> result = InnerInterface.DeleteCullingCauseFamilies(ids);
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
                AfterCall("DeleteCullingCauseFamilies");
            }
        }
        #endregion DeleteCullingCauseFamilies
        #region LoadRepositoryCullingCauseFamilies
        /// <summary>
        /// Loads by repository id; the error handling is the same as in the other methods.
        /// </summary>
        public virtual BusinessResult<List<RepositoryCullingCauseFamily>> LoadRepositoryCullingCauseFamilies(Guid repositoryId)
        {
            BeforeCall("LoadRepositoryCullingCauseFamilies");
            try
            {
                BusinessResult<List<RepositoryCullingCauseFamily>> result = InnerInterface.LoadRepositoryCullingCauseFamilies(repositoryId);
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
                        BusinessResult<List<RepositoryCullingCauseFamily>> result = InnerInterface.LoadRepositoryCullingCauseFamilies(repositoryId);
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
                // This runs whether the method returns or throws, so it must be safe to call after
                // a failure.
                AfterCall("LoadRepositoryCullingCauseFamilies");
            }
        }
        #endregion LoadRepositoryCullingCauseFamilies
        #endregion Proxy
    }
}
