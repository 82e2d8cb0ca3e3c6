/*
 * Forwards the three IFilterSowService queries to the InnerInterface from ServiceProxyBase, using
 * the same guard as IBreederService_Proxy. That guard is BeforeCall, one attempt, OnFaultException
 * and a rethrow for faults, at most one retry when OnExceptionCall returns true,
 * OnExceptionSecondCall on a failed retry, and AfterCall in finally. Search text, id lists and
 * filters pass through untouched, and results come back exactly as the service returned them.
 */
namespace Lanlavik.Porc.Core.Breeding
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    
    
    public class IFilterSowService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IFilterSowService>, IFilterSowService
    {
        
        public IFilterSowService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// text, nb, onlyPresent and onlySows are forwarded as given; a null text or a zero nb is
        /// not rejected here, and any retry sends identical values.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FilteredSow>> LoadSearchedSows(System.Guid productionUnitId, string text, int nb, bool onlyPresent, bool onlySows)
        {
            this.BeforeCall("LoadSearchedSows");
            try
            {
                return this.InnerInterface.LoadSearchedSows(productionUnitId, text, nb, onlyPresent, onlySows);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadSearchedSows(productionUnitId, text, nb, onlyPresent, onlySows);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadSearchedSows");
            }
        }
        
        /// <summary>
        /// sowIds goes to the service as the same list object on each attempt, with no check for a
        /// null or empty list.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FilteredSow>> LoadSows(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> sowIds)
        {
            this.BeforeCall("LoadSows");
            try
            {
                return this.InnerInterface.LoadSows(productionUnitId, sowIds);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadSows(productionUnitId, sowIds);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadSows");
            }
        }
        
        /// <summary>
        /// Returns a PaginatedBusinessResult whose first type argument is a nullable Guid;
        /// firstBreederId is also nullable, and neither is inspected here, so how a null value is
        /// treated is up to the service.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<FilteredSow>> LoadFilteredSowsPaginated(System.Guid farmId, System.Guid productionUnitId, SowFilter filter, System.Nullable<System.Guid> firstBreederId, int nbRecord, System.DateTime today)
        {
            this.BeforeCall("LoadFilteredSowsPaginated");
            try
            {
                return this.InnerInterface.LoadFilteredSowsPaginated(farmId, productionUnitId, filter, firstBreederId, nbRecord, today);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        // today arrives as a parameter rather than being read from the clock here,
                        // so a retry queries with exactly the same date as the first attempt.
                        return this.InnerInterface.LoadFilteredSowsPaginated(farmId, productionUnitId, filter, firstBreederId, nbRecord, today);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadFilteredSowsPaginated");
            }
        }
    }
}
