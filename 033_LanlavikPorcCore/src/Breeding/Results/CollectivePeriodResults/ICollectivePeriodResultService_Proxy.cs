/*
 * Forwards collective period result calls to the inner service: paged results, production units,
 * user portfolios, observation dates, breed-linked production units and the saved default filter.
 * Each call is bracketed by BeforeCall and AfterCall with the method's name. A FaultException is
 * handed to OnFaultException and rethrown. Any other exception may lead to one retry with
 * identical arguments when OnExceptionCall returns true. The class has no fields; connection and
 * context are held by ServiceProxyBase.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Implements ICollectivePeriodResultService directly, so callers work against the interface
    /// while this class adds only the call bracketing and retry rule.
    /// </summary>
    public class ICollectivePeriodResultService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ICollectivePeriodResultService>, ICollectivePeriodResultService
    {
        /// <summary>
        /// The constructor only forwards the endpoint name, configuration file, client context and
        /// service provider to the base.
        /// </summary>
        public ICollectivePeriodResultService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Paged load: the result's first type argument is Guid?, the same type as
        /// firstProductionUnitId. Because today is supplied by the caller, a retry uses the same
        /// date even if the clock has moved on between attempts.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, LoadedCollectivePeriodResult> LoadCollectivePeriodResults(int specificationId, FilterCollectivePeriodResult filter, Lanlavik.Porc.Core.Breeding.Results.BreedingCalculationKind calculationKind, int nbRecord, System.Nullable<System.Guid> firstProductionUnitId, System.DateTime today)
        {
            // The string passed here and to AfterCall must name this method; if the method is
            // renamed, both literals need the same change.
            this.BeforeCall("LoadCollectivePeriodResults");
            try
            {
                return base.InnerInterface.LoadCollectivePeriodResults(specificationId, filter, calculationKind, nbRecord, firstProductionUnitId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // Service faults skip the retry path entirely, since this catch clause comes
                // before the general one.
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Only a true result from OnExceptionCall triggers the single second attempt;
                // otherwise the original exception is rethrown below.
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadCollectivePeriodResults(specificationId, filter, calculationKind, nbRecord, firstProductionUnitId, today);
                    }
                    catch (System.Exception ex2)
                    {
                        // When the second attempt fails, OnExceptionSecondCall sees that failure,
                        // and it is the one rethrown.
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadCollectivePeriodResults");
            }
        }

        /// <summary>
        /// A null farmGroupId is passed through as null on both attempts; this wrapper gives it no
        /// meaning of its own.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<CollectivePeriodResultProductionUnit>> LoadCollectivePeriodResultProductionUnits(System.Nullable<System.Guid> farmGroupId, System.Guid userId, System.Guid profileId)
        {
            this.BeforeCall("LoadCollectivePeriodResultProductionUnits");
            try
            {
                return base.InnerInterface.LoadCollectivePeriodResultProductionUnits(farmGroupId, userId, profileId);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadCollectivePeriodResultProductionUnits(farmGroupId, userId, profileId);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadCollectivePeriodResultProductionUnits");
            }
        }

        /// <summary>
        /// The userIds list object is reused for the retry; if the inner call changed it during the
        /// first attempt, the retry sees the changed list.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> LoadUserPortFolios(System.Collections.Generic.List<System.Guid> userIds)
        {
            this.BeforeCall("LoadUserPortFolios");
            try
            {
                return base.InnerInterface.LoadUserPortFolios(userIds);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadUserPortFolios(userIds);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadUserPortFolios");
            }
        }

        /// <summary>
        /// Returns a dictionary keyed by Guid with a DateTimeInterval per key, exactly as the inner
        /// service built it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<System.Guid, Lanlavik.Porc.Core.Common.DateTimeInterval>> LoadObservationDates(System.Nullable<System.Guid> farmGroupId, System.Guid userId, System.Guid profileId)
        {
            this.BeforeCall("LoadObservationDates");
            try
            {
                return base.InnerInterface.LoadObservationDates(farmGroupId, userId, profileId);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadObservationDates(farmGroupId, userId, profileId);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadObservationDates");
            }
        }

        /// <summary>
        /// The repository keys are forwarded unchanged, and the resulting Guid list is returned as
        /// is.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> LoadProductionUnitWithBreedLinkedWithRepositoryBreeds(System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> repositoryBreedIds)
        {
            this.BeforeCall("LoadProductionUnitWithBreedLinkedWithRepositoryBreeds");
            try
            {
                return base.InnerInterface.LoadProductionUnitWithBreedLinkedWithRepositoryBreeds(repositoryBreedIds);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadProductionUnitWithBreedLinkedWithRepositoryBreeds(repositoryBreedIds);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadProductionUnitWithBreedLinkedWithRepositoryBreeds");
            }
        }

        /// <summary>
        /// The arguments are userId first, then farmGroupId, the reverse of the order used by the
        /// two loads above.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<FilterCollectivePeriodResultDefaultValue> LoadDefaultValue(System.Guid userId, System.Nullable<System.Guid> farmGroupId)
        {
            this.BeforeCall("LoadDefaultValue");
            try
            {
                return base.InnerInterface.LoadDefaultValue(userId, farmGroupId);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadDefaultValue(userId, farmGroupId);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadDefaultValue");
            }
        }

        /// <summary>
        /// Returns the non-generic BusinessResult. A retry sends the same filter and userId again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(FilterCollectivePeriodResultDefaultValue filter, System.Guid userId)
        {
            this.BeforeCall("SaveDefaultValue");
            try
            {
                return base.InnerInterface.SaveDefaultValue(filter, userId);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.SaveDefaultValue(filter, userId);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // AfterCall runs last on every path, including after a successful retry.
                this.AfterCall("SaveDefaultValue");
            }
        }
    }
}
