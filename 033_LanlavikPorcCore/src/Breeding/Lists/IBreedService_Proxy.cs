/*
 * Client-side proxy for IBreedService that forwards each interface method, with its arguments, to
 * the inner service held by ServiceProxyBase. Every call goes through one private helper. The
 * helper brackets the call with the base's BeforeCall and AfterCall hooks, reports WCF faults and
 * rethrows them, and may retry any other exception once. The class keeps no state of its own.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    #region IBreedService_Proxy

    public class IBreedService_Proxy : ServiceProxyBase<IBreedService>, IBreedService, IServiceBase
    {
        public IBreedService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual BusinessResult<List<Breed>> LoadBreeds(Guid farmId, BreedPart breedPart)
        {
            // Each wrapper passes a lambda that captures its arguments, so a retry resends the
            // same values. The string is the name handed to BeforeCall and AfterCall.
            return CallWithRetry("LoadBreeds", service => service.LoadBreeds(farmId, breedPart));
        }

        public virtual BusinessResult<Breed> LoadBreed(Guid id)
        {
            return CallWithRetry("LoadBreed", service => service.LoadBreed(id));
        }

        public virtual BusinessResult AddBreed(Guid farmId, Breed breed)
        {
            return CallWithRetry("AddBreed", service => service.AddBreed(farmId, breed));
        }

        public virtual BusinessResult AddBreeds(Guid farmId, List<Breed> breeds)
        {
            return CallWithRetry("AddBreeds", service => service.AddBreeds(farmId, breeds));
        }

        public virtual BusinessResult<Dictionary<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey, List<Guid>>> AddRepositoryBreeds(Guid farmId, List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> repositoryBreedIds)
        {
            return CallWithRetry("AddRepositoryBreeds", service => service.AddRepositoryBreeds(farmId, repositoryBreedIds));
        }

        public virtual BusinessResult UpdateBreed(Guid farmId, Breed breed)
        {
            return CallWithRetry("UpdateBreed", service => service.UpdateBreed(farmId, breed));
        }

        public virtual BusinessResult<List<Guid>> DeleteBreeds(List<Guid> breedIds)
        {
            return CallWithRetry("DeleteBreeds", service => service.DeleteBreeds(breedIds));
        }

        public virtual BusinessResult<List<RepositoryBreed>> LoadRepositoryBreeds(Guid repositoryId)
        {
            return CallWithRetry("LoadRepositoryBreeds", service => service.LoadRepositoryBreeds(repositoryId));
        }

        public virtual BusinessResult<List<RepositoryPigBreedingOrganization>> LoadRepositoryPigBreedingOrganizations(Guid repositoryId)
        {
            return CallWithRetry("LoadRepositoryPigBreedingOrganizations", service => service.LoadRepositoryPigBreedingOrganizations(repositoryId));
        }

        public virtual BusinessResult<Dictionary<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey, List<Guid>>> LoadRepositoryBreedBreedLinks(Guid repositoryId, Guid? farmId)
        {
            return CallWithRetry("LoadRepositoryBreedBreedLinks", service => service.LoadRepositoryBreedBreedLinks(repositoryId, farmId));
        }

        public virtual BusinessResult<Dictionary<string, List<Guid>>> ImportBreeds(Guid farmId, Guid? repositoryId, IEnumerable<string> breedCodes, string language, string country, bool isBreedToCreate)
        {
            return CallWithRetry("ImportBreeds", service => service.ImportBreeds(farmId, repositoryId, breedCodes, language, country, isBreedToCreate));
        }

        /// <summary>
        /// Makes at most two attempts. If the first call throws a non-fault exception and
        /// OnExceptionCall returns true, the call is made again and that result is returned. If the
        /// second call also fails, its exception propagates.
        /// </summary>
        private TResult CallWithRetry<TResult>(string operationName, Func<IBreedService, TResult> call)
        {
            base.BeforeCall(operationName);
            try
            {
                // InnerInterface is read at each attempt rather than cached, so the retry uses
                // whatever the base holds after OnExceptionCall.
                return call(base.InnerInterface);
            }
            catch (FaultException fault)
            {
                // FaultException derives from Exception, so this catch has to precede the general
                // one. Faults are reported and rethrown without a retry.
                base.OnFaultException(fault);
                throw;
            }
            catch (Exception exception)
            {
                // When this returns false, the original exception is rethrown unchanged.
                if (base.OnExceptionCall(exception))
                {
                    try
                    {
                        return call(base.InnerInterface);
                    }
                    catch (Exception retryException)
                    {
                        // A failure on the retry lands here even if it is a FaultException, so
                        // OnFaultException never sees it. The retry's exception, not the first
                        // one, propagates.
                        base.OnExceptionSecondCall(retryException);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // Runs on success, on rethrow and after a retry, so AfterCall runs once for each
                // BeforeCall that returned.
                base.AfterCall(operationName);
            }
        }
    }

    #endregion IBreedService_Proxy
}
