/*
 * Wraps the single breeder persistence query in the shared proxy sequence. BeforeCall is followed
 * by the InnerInterface call. A FaultException is rethrown without a retry, while other errors are
 * retried once when OnExceptionCall returns true. AfterCall runs in finally on every exit.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
    /// <summary>
    /// Has one method and no fields; InnerInterface and the hooks come from
    /// ServiceProxyBase&lt;IBreederPersistenceService&gt;.
    /// </summary>
    public class IBreederPersistenceService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreederPersistenceService>, Lanlavik.Porc.Core.Health.Results.BreederPersistences.IBreederPersistenceService
    {
        #region Constructors
        public IBreederPersistenceService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region IBreederPersistenceService Members
        /// <summary>
        /// Here the nullable firstBreederId comes before nbRecord, an order unlike the log
        /// services, so callers must match this signature. The caller-supplied today is reused on
        /// the retry.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Results.BreederPersistences.BreederPersistence>> LoadBreederPersistencePaginated(Lanlavik.Porc.Core.Health.Results.BreederPersistences.FilterBreederPersistence filter, System.Nullable<System.Guid> firstBreederId, int nbRecord, System.DateTime today)
        {
            this.BeforeCall("LoadBreederPersistencePaginated");
            try
            {
                return  this.InnerInterface.LoadBreederPersistencePaginated(filter, firstBreederId, nbRecord, today);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // Only exceptions other than FaultException reach this branch, and only
                // OnExceptionCall's answer decides whether the single retry runs.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return  this.InnerInterface.LoadBreederPersistencePaginated(filter, firstBreederId, nbRecord, today);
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
                // Runs whether the first call, the retry or neither succeeded.
                this.AfterCall("LoadBreederPersistencePaginated");
            }
        }
        #endregion
    }
}
