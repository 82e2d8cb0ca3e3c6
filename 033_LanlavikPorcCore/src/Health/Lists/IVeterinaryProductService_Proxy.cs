using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// <para>Réalise l'interfaçage de la classe texte ! avec la plateforme</para>
    /// <para>Avec WCF pour les appels aux services</para>
    /// </summary>
    public class IVeterinaryProductService_Proxy
        :
            ServiceProxyBase<IVeterinaryProductService>,
        IVeterinaryProductService
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="endpointConfigurationName">endpointConfigurationName</param>
        /// <param name="wcfFileConfig">wcfFileConfig</param>
        /// <param name="context">context</param>
        /// <param name="serviceProvider">serviceProvider</param>
        public IVeterinaryProductService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            :
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// This method allows the client application to send a LoadVeterinaryProducts request to the server and get back a message telling the outcome of it.
        /// </summary>
        /// <param name="farmId">The farm's ID to which belong the products</param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct>> LoadVeterinaryProducts(System.Guid farmId)
        {
            // BeforeCall and the AfterCall in the finally block always run as a pair under the
            // same operation name. AfterCall runs exactly once, even when a retry happens or an
            // exception escapes. If you rename the operation, change both strings together.
            BeforeCall("LoadVeterinaryProducts");
            // The catch order matters. FaultException, and every FaultException<T> derived from
            // it, must be caught before the general Exception so that service faults never reach
            // the retry path.
            try
            {
                return InnerInterface.LoadVeterinaryProducts(farmId);
            }
            catch (FaultException fe)
            {
                // A FaultException means the service answered with a fault. OnFaultException is
                // told about it, and the original exception is then rethrown with its stack trace
                // kept. No retry is made.
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is retried only when OnExceptionCall returns true. On false,
                // the first exception is rethrown unchanged.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // This is the single retry. It sends exactly the same argument, and no
                        // further attempt follows.
                        return InnerInterface.LoadVeterinaryProducts(farmId);
                    }
                    catch (Exception ex2)
                    {
                        // If the retry fails, OnExceptionSecondCall sees the second exception, and
                        // that second exception is the one the caller gets. A FaultException
                        // raised here also goes through this handler, not through
                        // OnFaultException.
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("LoadVeterinaryProducts");
            }
        }

        /// <summary>
        /// This method allows the client application to send a 
        /// LoadVeterinaryProduct request to the server and get back a message
        /// telling the outcome of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct> LoadVeterinaryProduct(System.Guid id)
        {
            // This follows the same pattern as LoadVeterinaryProducts: hooks keyed by
            // "LoadVeterinaryProduct", no retry on a service fault, and at most one retry on other
            // failures.
            BeforeCall("LoadVeterinaryProduct");
            try
            {
                return InnerInterface.LoadVeterinaryProduct(id);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // This retry sends the same id again.
                        return InnerInterface.LoadVeterinaryProduct(id);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("LoadVeterinaryProduct");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// AddVeterinaryProducts request to the server and get back a message
        /// telling the outcome of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddVeterinaryProducts(System.Guid farmId, int specificationId, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct> veterinaryProducts)
        {
            // The pattern is the same, with the hooks keyed by "AddVeterinaryProducts".
            BeforeCall("AddVeterinaryProducts");
            try
            {
                return InnerInterface.AddVeterinaryProducts(farmId, specificationId, veterinaryProducts);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends the same farm, specification and list instances again.
                        // Nothing here checks whether the first attempt was applied on the server
                        // before it failed.
                        return InnerInterface.AddVeterinaryProducts(farmId, specificationId, veterinaryProducts);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("AddVeterinaryProducts");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// AddVeterinaryProduct request to the server and get back a message
        /// telling the outcome of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddVeterinaryProduct(System.Guid farmId, int specificationId, Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct veterinaryProduct)
        {
            // The pattern is the same, with the hooks keyed by "AddVeterinaryProduct".
            BeforeCall("AddVeterinaryProduct");
            try
            {
                return InnerInterface.AddVeterinaryProduct(farmId, specificationId, veterinaryProduct);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends the same product instance again. Nothing here checks
                        // whether the first attempt was already applied.
                        return InnerInterface.AddVeterinaryProduct(farmId, specificationId, veterinaryProduct);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("AddVeterinaryProduct");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// UpdateVeterinaryProduct request to the server and get back a message
        /// telling the outcome of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateVeterinaryProduct(System.Guid farmId, int specificationId, Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct veterinaryProduct)
        {
            // The pattern is the same, with the hooks keyed by "UpdateVeterinaryProduct".
            BeforeCall("UpdateVeterinaryProduct");
            try
            {
                return InnerInterface.UpdateVeterinaryProduct(farmId, specificationId, veterinaryProduct);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends the same product instance again with the same farm and
                        // specification.
                        return InnerInterface.UpdateVeterinaryProduct(farmId, specificationId, veterinaryProduct);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("UpdateVeterinaryProduct");
            }
        }

        /// <summary>
        /// This method allows the client application to send a 
        /// DeleteVeterinaryProducts request to the server and get back a message
        /// telling the outcome of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteVeterinaryProducts(System.Collections.Generic.List<System.Guid> ids)
        {
            // The pattern is the same, with the hooks keyed by "DeleteVeterinaryProducts". The
            // result carries a list of Guids sent back by the service.
            BeforeCall("DeleteVeterinaryProducts");
            try
            {
                return InnerInterface.DeleteVeterinaryProducts(ids);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends the same list of ids again. If the first attempt was
                        // applied, the second one runs against ids that were already processed.
                        return InnerInterface.DeleteVeterinaryProducts(ids);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("DeleteVeterinaryProducts");
            }
        }
     
        /// <summary>
        /// This method allows the client application to send a LoadRepositoryVeterinaryProducts request to the server and get back a message telling the outcome of it.        
        /// </summary>
        /// <param name="repositoryId">The repository's ID to which belong the Repository products</param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.RepositoryVeterinaryProduct>> LoadRepositoryVeterinaryProducts(System.Guid repositoryId)
        {
            // The pattern is the same, with the hooks keyed by "LoadRepositoryVeterinaryProducts".
            BeforeCall("LoadRepositoryVeterinaryProducts");
            try
            {
                return InnerInterface.LoadRepositoryVeterinaryProducts(repositoryId);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadRepositoryVeterinaryProducts(repositoryId);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("LoadRepositoryVeterinaryProducts");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// AddVeterinaryProductFromRepository request to the server and get back a message
        /// telling the outcome of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct> AddVeterinaryProductFromRepository(System.Guid farmId, int specificationId, System.Guid veterinaryProductId, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey repositoryVeterinaryProductKey, bool isLinkLocked)
        {
            // The pattern is the same, with the hooks keyed by
            // "AddVeterinaryProductFromRepository".
            BeforeCall("AddVeterinaryProductFromRepository");
            try
            {
                return InnerInterface.AddVeterinaryProductFromRepository(farmId, specificationId, veterinaryProductId, repositoryVeterinaryProductKey, isLinkLocked);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry passes all five arguments again unchanged, including the
                        // repository key and isLinkLocked.
                        return InnerInterface.AddVeterinaryProductFromRepository(farmId, specificationId, veterinaryProductId, repositoryVeterinaryProductKey, isLinkLocked);
                    }
                    catch (Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("AddVeterinaryProductFromRepository");
            }
        }

        #endregion
    }
}
