using System;
using Lanlavik.ServiceModel;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    /// <summary>
    /// <para>Réalise l'interfaçage de la classe texte ! avec la plateforme</para>
    /// <para>Avec WCF pour les appels aux services</para>
    /// </summary>
    public class IPigletHealthTreatmentService_Proxy
        :
            ServiceProxyBase<IPigletHealthTreatmentService>,
        IPigletHealthTreatmentService
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="endpointConfigurationName">endpointConfigurationName</param>
        /// <param name="wcfFileConfig">wcfFileConfig</param>
        /// <param name="context">context</param>
        /// <param name="serviceProvider">serviceProvider</param>
        public IPigletHealthTreatmentService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            :
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// This method allows the client application to send a
        /// LoadPigletHealthTreatments request to the server and get back a
        /// message telling the outcome of it.
        /// </summary>
        /// <param name="productionUnitId">
        /// The id of the production unit.
        /// </param>
        /// <param name="filter">
        /// The filter to use for the loading of the health treatment list of a piglet.
        /// </param>
        /// <param name="today">The current date of the client.</param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.BusinessResult<PigletHealthTreatmentLoaded> LoadPigletHealthTreatments(System.Guid productionUnitId, Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentFilter filter, System.DateTime today)
        {
            // BeforeCall and AfterCall are paired under "LoadPigletHealthTreatments", and
            // AfterCall runs once even after a retry or an exception. A FaultException is reported
            // and rethrown without a retry.
            BeforeCall("LoadPigletHealthTreatments");
            try
            {
                return InnerInterface.LoadPigletHealthTreatments(productionUnitId, filter, today);
            }
            catch (FaultException fe)
            {
                OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                // Non-fault failures get one more attempt only if OnExceptionCall returns true.
                // Otherwise the first exception is rethrown.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry resends the same production unit, filter and client date.
                        return InnerInterface.LoadPigletHealthTreatments(productionUnitId, filter, today);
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
                AfterCall("LoadPigletHealthTreatments");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// LoadPigletHealthTreatmentBreeders request to the server and get back a
        /// message telling the outcome of it.
        /// </summary>
        /// <param name="specificationId">
        /// The id of the current specification of the user.
        /// </param>
        /// <param name="productionUnitId">
        /// The id of the production unit.
        /// </param>
        /// <param name="treatmentDate">
        /// The treatment date.
        /// </param>
        /// <param name="text">
        /// The text to look for in the additional numbers of piglets.
        /// </param>
        /// <param name="nb">
        /// The maximum number of piglets to retrieve.
        /// </param>
        /// <param name="today">The current date of the client.</param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<HealthTreatmentBreeder>> LoadPigletHealthTreatmentBreeders(int specificationId, System.Guid productionUnitId, Nullable<System.DateTime> treatmentDate, string text, int nb, System.DateTime today)
        {
            // This follows the same pattern, keyed by "LoadPigletHealthTreatmentBreeders".
            BeforeCall("LoadPigletHealthTreatmentBreeders");
            try
            {
                // treatmentDate may be null and is forwarded as is. text and nb also reach the
                // service with no check here.
                return InnerInterface.LoadPigletHealthTreatmentBreeders(specificationId, productionUnitId, treatmentDate, text, nb, today);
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
                        // The retry resends all six arguments unchanged.
                        return InnerInterface.LoadPigletHealthTreatmentBreeders(specificationId, productionUnitId, treatmentDate, text, nb, today);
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
                AfterCall("LoadPigletHealthTreatmentBreeders");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// LoadPigletHealthTraitementBreeders request to the server and get back a
        /// message telling the outcome of it.
        /// </summary>
        /// <param name="specificationId">
        /// The id of the current specification of the user.
        /// </param>
        /// <param name="productionUnitId">
        /// The id of the production unit.
        /// </param>
        /// <param name="treatmentDate">
        /// The treatment date.
        /// </param>
        /// <param name="filter">
        /// The filter containing the criteria to use for the loading.
        /// </param>
        /// <param name="firstAdditionalNo">
        /// The additional number of the first piglet of the current page.
        /// </param>
        /// <param name="nbMax">
        /// The number of piglets to return.
        /// </param>
        /// <param name="today">The current date of the client.</param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.PaginatedBusinessResult<string, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreeder>> LoadPigletHealthTraitementBreeders(int specificationId, System.Guid productionUnitId, Nullable<System.DateTime> treatmentDate, Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederParams filter, string firstAdditionalNo, int nbMax, System.DateTime today)
        {
            // This follows the same pattern, keyed by "LoadPigletHealthTraitementBreeders". The
            // spelling differs from LoadPigletHealthTreatmentBreeders, and the string must keep
            // matching this method and the service contract.
            BeforeCall("LoadPigletHealthTraitementBreeders");
            try
            {
                // The page is addressed by firstAdditionalNo together with nbMax. Both are
                // forwarded unchanged, so a retry asks for the same page.
                return InnerInterface.LoadPigletHealthTraitementBreeders(specificationId, productionUnitId, treatmentDate, filter, firstAdditionalNo, nbMax, today);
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
                        return InnerInterface.LoadPigletHealthTraitementBreeders(specificationId, productionUnitId, treatmentDate, filter, firstAdditionalNo, nbMax, today);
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
                AfterCall("LoadPigletHealthTraitementBreeders");
            }
        }

        /// <summary>
        /// This method allows the client application to send a
        /// SavePigletHealthTreatments request to the server and get back a
        /// message telling the outcome of it.
        /// </summary>
        /// <param name="specificationId">
        /// The id of the current specification of the user.
        /// </param>
        /// <param name="productionUnitId">
        /// The id of the production unit.
        /// </param>
        /// <param name="addedPigletHealthTreatments">
        /// The medical treatment entries that have been added by the user.
        /// </param>
        /// <param name="updatedPigletHealthTreatments">
        /// The medical treatment entries that have been updated by the user.
        /// </param>
        /// <param name="deletedPigletHealthTreatmentIds">
        /// The ids of the medical treatment entries that have been deleted by
        /// the user.
        /// </param>
        /// <param name="today">The current date of the client.</param>
        /// <returns>Response from the server</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> SavePigletHealthTreatments(int specificationId, System.Guid productionUnitId, System.Collections.Generic.List<PigletHealthTreatment> addedPigletHealthTreatments, System.Collections.Generic.List<PigletHealthTreatment> updatedPigletHealthTreatments, System.Collections.Generic.List<System.Guid> deletedPigletHealthTreatmentIds, System.DateTime today)
        {
            // This follows the same pattern, keyed by "SavePigletHealthTreatments".
            BeforeCall("SavePigletHealthTreatments");
            try
            {
                // Additions, updates and deletions go to the service together in one request with
                // a single client date.
                return InnerInterface.SavePigletHealthTreatments(specificationId, productionUnitId, addedPigletHealthTreatments, updatedPigletHealthTreatments, deletedPigletHealthTreatmentIds, today);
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
                        // The retry sends the same added, updated and deleted lists again. Nothing
                        // here checks whether the first attempt already stored them.
                        return InnerInterface.SavePigletHealthTreatments(specificationId, productionUnitId, addedPigletHealthTreatments, updatedPigletHealthTreatments, deletedPigletHealthTreatmentIds, today);
                    }
                    catch (Exception ex2)
                    {
                        // The caller receives the retry's exception, not the first failure.
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("SavePigletHealthTreatments");
            }
        }

        #endregion
    }
}
