using System;
using Lanlavik.ServiceModel;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// <para>Réalise l'interfaçage de la classe texte ! avec la plateforme</para>
    /// <para>Avec WCF pour les appels aux services</para>
    /// </summary>
    public class IScheduledHealthTreatmentService_Proxy
        :
            ServiceProxyBase<IScheduledHealthTreatmentService>,
        IScheduledHealthTreatmentService
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="endpointConfigurationName">endpointConfigurationName</param>
        /// <param name="wcfFileConfig">wcfFileConfig</param>
        /// <param name="context">context</param>
        /// <param name="serviceProvider">serviceProvider</param>
        public IScheduledHealthTreatmentService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            :
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// This method allows the client application to send a "LoadScheduledHealthTreatments" request to the server and get back a message telling the outcome of it.
        /// </summary>
        /// <param name="farmGroupId">The id of the farm group.</param>
        /// <param name="productionUnitId">The id of the production units.</param>
        /// <param name="filter">The filter containing the criteria to use for the loading.</param>
        /// <param name="today">The current date of the client.</param>
        /// <param name="nbMax">
        /// The number of rows to return.
        /// </param>
        /// <param name="firstScheduledHealthTreatmentKey">
        /// The ScheduledHealthTreatmentKey of the first row of the current page.
        /// </param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.PaginatedBusinessResult<Nullable<ScheduledHealthTreatmentKey>, ScheduledHealthTreatmentLoaded> LoadScheduledHealthTreatments(System.Guid farmGroupId, System.Guid productionUnitId, ScheduledHealthTreatmentParams filter, System.DateTime today, int nbMax, Nullable<ScheduledHealthTreatmentKey> firstScheduledHealthTreatmentKey)
        {
            // BeforeCall and AfterCall are paired under "LoadScheduledHealthTreatments", and
            // AfterCall runs once whatever the outcome. A service fault is never retried. Other
            // failures are retried once only when OnExceptionCall allows it.
            BeforeCall("LoadScheduledHealthTreatments");
            try
            {
                // nbMax and firstScheduledHealthTreatmentKey are passed through as given. This
                // proxy does not check or adjust the page size or the starting key, and a null key
                // is forwarded as null.
                return InnerInterface.LoadScheduledHealthTreatments(farmGroupId, productionUnitId, filter, today, nbMax, firstScheduledHealthTreatmentKey);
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
                        // The retry asks for the same page: the same filter, the same today and
                        // the same starting key.
                        return InnerInterface.LoadScheduledHealthTreatments(farmGroupId, productionUnitId, filter, today, nbMax, firstScheduledHealthTreatmentKey);
                    }
                    catch (Exception ex2)
                    {
                        // If the retry fails, the caller gets the second exception after
                        // OnExceptionSecondCall has seen it.
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("LoadScheduledHealthTreatments");
            }
        }
        /// <summary>
        /// This method allows the client application to send a SaveLastFilter request to the server and get back a
        /// message telling the outcome of it.
        /// </summary>
        /// <param name="userId">The ID of the user</param>
        /// <param name="filter">The filter of "Traitements planifiés"</param>
        public virtual Lanlavik.Data.BusinessResult SaveLastFilter(System.Guid userId, ScheduledHealthTreatmentParams filter)
        {
            // This follows the same hook, fault and single-retry pattern, keyed by
            // "SaveLastFilter".
            BeforeCall("SaveLastFilter");
            try
            {
                return InnerInterface.SaveLastFilter(userId, filter);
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
                        // The retry saves the same filter instance for the same user again.
                        return InnerInterface.SaveLastFilter(userId, filter);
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
                AfterCall("SaveLastFilter");
            }
        }
        /// <summary>
        /// This method allows the client application to send a LoadLastFilter request to the server and get back a
        /// message telling the outcome of it.
        /// </summary>
        /// <param name="userId">The Id of the user</param>
        /// <param name="isBreeder">True if it is a breeders or not</param>
        public virtual Lanlavik.Data.BusinessResult<ScheduledHealthTreatmentParams> LoadLastFilter(System.Guid userId, bool isBreeder)
        {
            // This follows the same hook, fault and single-retry pattern, keyed by
            // "LoadLastFilter".
            BeforeCall("LoadLastFilter");
            try
            {
                return InnerInterface.LoadLastFilter(userId, isBreeder);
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
                        // The retry repeats the read with the same userId and isBreeder flag.
                        return InnerInterface.LoadLastFilter(userId, isBreeder);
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
                AfterCall("LoadLastFilter");
            }
        }

        #endregion
    }
}
