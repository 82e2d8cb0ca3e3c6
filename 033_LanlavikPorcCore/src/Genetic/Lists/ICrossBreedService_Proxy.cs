/*
 * Exposes the cross-breed list operations of ICrossBreedService as a proxy that forwards each call
 * to the inner service held by ServiceProxyBase. Every method brackets its call between BeforeCall
 * and AfterCall under its own name and returns the inner result unchanged. A FaultException is
 * handed to OnFaultException and rethrown with no retry. Any other exception goes to
 * OnExceptionCall, and only a true answer leads to one repeat of the same call with the same
 * arguments. If that repeat fails, OnExceptionSecondCall sees its exception before it is rethrown,
 * and AfterCall runs in finally on all these paths.
 */
namespace Lanlavik.Porc.Core.Genetic.Lists
{
    using Lanlavik.Porc.Core.Breeding.Lists;

    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    /// <summary>
    /// Holds no fields, so behaviour beyond plain forwarding comes from the
    /// ServiceProxyBase&lt;ICrossBreedService&gt; hooks; each method is virtual, so a subclass can
    /// replace a single wrapper.
    /// </summary>
    public class ICrossBreedService_Proxy : ServiceProxyBase<ICrossBreedService>, ICrossBreedService
    {
        /// <summary>
        /// Hands the endpoint configuration name, the config file value, the client context and the
        /// service provider straight to the base constructor.
        /// </summary>
        public ICrossBreedService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// withRepository is forwarded as given on both attempts, and the proxy itself does not
        /// branch on it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Lists.CrossBreed>> LoadCrossBreeds(System.Guid productionUnitId, bool withRepository)
        {
            // BeforeCall is called before the try, so an exception from it skips both the service
            // call and AfterCall.
            this.BeforeCall("LoadCrossBreeds");
            try
            {
                return this.InnerInterface.LoadCrossBreeds(productionUnitId, withRepository);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Faults are reported once through OnFaultException and not retried, because this
                // more specific catch takes them before the general one below.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // For example, the first call throws a non-fault exception, OnExceptionCall
                // returns true, and the retry also throws. OnExceptionSecondCall then receives the
                // retry's exception, that exception propagates, and AfterCall still runs once in
                // finally.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry is a fresh call on InnerInterface with identical arguments,
                        // and this method resets nothing between the two attempts.
                        return this.InnerInterface.LoadCrossBreeds(productionUnitId, withRepository);
                    }
                    catch (System.Exception ex2)
                    {
                        // This catch takes every exception type, so a FaultException thrown by the
                        // retry bypasses OnFaultException.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // finally makes AfterCall run once for each call that got past BeforeCall, whether
                // the method returned, retried or threw.
                this.AfterCall("LoadCrossBreeds");
            }
        }
        
        /// <summary>
        /// This single-item counterpart of LoadCrossBreeds uses the same wrapper, and crossBreedId
        /// and withRepository are sent unchanged.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Lists.CrossBreed> LoadCrossBreed(System.Guid crossBreedId, bool withRepository)
        {
            this.BeforeCall("LoadCrossBreed");
            try
            {
                return this.InnerInterface.LoadCrossBreed(crossBreedId, withRepository);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadCrossBreed(crossBreedId, withRepository);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("LoadCrossBreed");
            }
        }
        
        /// <summary>
        /// For this write, a true answer from OnExceptionCall means AddCrossBreed runs a second
        /// time with the same crossBreed object, whatever the first attempt did on the service
        /// side.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddCrossBreed(int specificationId, System.Guid farmId, System.Guid productionUnitId, Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed)
        {
            this.BeforeCall("AddCrossBreed");
            try
            {
                return this.InnerInterface.AddCrossBreed(specificationId, farmId, productionUnitId, crossBreed);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.AddCrossBreed(specificationId, farmId, productionUnitId, crossBreed);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("AddCrossBreed");
            }
        }
        
        /// <summary>
        /// The whole crossBreeds list goes in one inner call. The proxy does not split it, so a
        /// retry resends the entire list, and the returned list comes straight from the service.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Lists.CrossBreed>> AddCrossBreeds(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Lists.CrossBreed> crossBreeds)
        {
            this.BeforeCall("AddCrossBreeds");
            try
            {
                return this.InnerInterface.AddCrossBreeds(specificationId, farmId, productionUnitId, crossBreeds);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.AddCrossBreeds(specificationId, farmId, productionUnitId, crossBreeds);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("AddCrossBreeds");
            }
        }
        
        /// <summary>
        /// Uses the same wrapper as AddCrossBreed, and the result is the plain BusinessResult
        /// returned by the inner UpdateCrossBreed.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateCrossBreed(int specificationId, System.Guid farmId, System.Guid productionUnitId, Lanlavik.Porc.Core.Genetic.Lists.CrossBreed crossBreed)
        {
            this.BeforeCall("UpdateCrossBreed");
            try
            {
                return this.InnerInterface.UpdateCrossBreed(specificationId, farmId, productionUnitId, crossBreed);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.UpdateCrossBreed(specificationId, farmId, productionUnitId, crossBreed);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("UpdateCrossBreed");
            }
        }
        
        /// <summary>
        /// ids is forwarded as it is, empty or not, because the proxy does no filtering or
        /// deduplication before the delete.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult DeleteCrossBreeds(System.Collections.Generic.List<System.Guid> ids)
        {
            this.BeforeCall("DeleteCrossBreeds");
            try
            {
                return this.InnerInterface.DeleteCrossBreeds(ids);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends the same ids list instance a second time.
                        return this.InnerInterface.DeleteCrossBreeds(ids);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("DeleteCrossBreeds");
            }
        }
        
        /// <summary>
        /// farmId is nullable, and a null value is forwarded to the inner call unchanged on both
        /// attempts.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Lists.RepositoryCrossBreed>> LoadRepositoryCrossBreeds(System.Guid repositoryId, System.Nullable<System.Guid> farmId)
        {
            this.BeforeCall("LoadRepositoryCrossBreeds");
            try
            {
                return this.InnerInterface.LoadRepositoryCrossBreeds(repositoryId, farmId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadRepositoryCrossBreeds(repositoryId, farmId);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("LoadRepositoryCrossBreeds");
            }
        }
        
        /// <summary>
        /// Takes only repositoryId and returns the inner list of RepositoryBreed, a type from the
        /// Breeding.Lists namespace imported above.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Lists.RepositoryBreed>> LoadRepositoryBreedsInCrossBreed(System.Guid repositoryId)
        {
            this.BeforeCall("LoadRepositoryBreedsInCrossBreed");
            try
            {
                return this.InnerInterface.LoadRepositoryBreedsInCrossBreed(repositoryId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadRepositoryBreedsInCrossBreed(repositoryId);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("LoadRepositoryBreedsInCrossBreed");
            }
        }
        
        /// <summary>
        /// SaveLastRepository and LoadLastRepository below share no state in this proxy, so any
        /// link between a saved and a loaded repository id is kept by the service, not here.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveLastRepository(System.Guid farmId, System.Guid repositoryId)
        {
            this.BeforeCall("SaveLastRepository");
            try
            {
                return this.InnerInterface.SaveLastRepository(farmId, repositoryId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // A retry here repeats the save with the same farmId and repositoryId.
                        return this.InnerInterface.SaveLastRepository(farmId, repositoryId);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                this.AfterCall("SaveLastRepository");
            }
        }
        
        /// <summary>
        /// Returns the BusinessResult&lt;Guid&gt; from the inner call without inspecting it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Guid> LoadLastRepository(System.Guid farmId)
        {
            this.BeforeCall("LoadLastRepository");
            try
            {
                return this.InnerInterface.LoadLastRepository(farmId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadLastRepository(farmId);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // As in every wrapper, the name given to AfterCall matches the one given to
                // BeforeCall at the top of the method.
                this.AfterCall("LoadLastRepository");
            }
        }
    }
}
