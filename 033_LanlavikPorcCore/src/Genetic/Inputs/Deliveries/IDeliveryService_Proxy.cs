/*
 * Client-side proxy for the delivery service in which every IDeliveryService member forwards its
 * arguments unchanged to InnerInterface and returns the service's result as is, with no local
 * validation or caching. Each call follows one order: BeforeCall with the operation name, then the
 * remote call, then either a rethrow after OnFaultException for faults or a single retry when
 * OnExceptionCall returns true, and finally AfterCall with the same name. Because the retry
 * repeats the call with the same arguments, write operations such as AddDelivery or DeleteDelivery
 * are sent a second time whenever that branch runs. Members are virtual, so a subclass can
 * override one operation and keep the others.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using System.ServiceModel;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// IDeliveryService service proxy.
    /// </summary>
    public class IDeliveryService_Proxy : ServiceProxyBase<IDeliveryService>, IDeliveryService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="IDeliveryService_Proxy" />  class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name.</param>
        /// <param name="wcfFileConfig">The WCF file configuration.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public IDeliveryService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        #endregion

        #region IDeliveryService Membres

        /// <summary>
        /// Sends productionUnitId to the service and returns the FilterDelivery it yields. Like
        /// every member below, the proxy adds only call bracketing and the retry policy around the
        /// remote call.
        /// </summary>
        public virtual BusinessResult<FilterDelivery> LoadFilterDeliveries(Guid productionUnitId)
        {
            // The literal here must match the one in the finally clause. Renaming the operation
            // means changing both strings and the two InnerInterface calls.
            BeforeCall("LoadFilterDeliveries");
            try
            {
                // A successful first attempt returns here, and the finally clause still runs
                // AfterCall before control leaves the method.
                return this.InnerInterface.LoadFilterDeliveries(productionUnitId);
            }
            catch (FaultException fe)
            {
                // This clause must stay above the general Exception clause, because C# rejects a
                // more derived catch placed after a general one. Faults are reported through
                // OnFaultException and rethrown with throw;, which keeps the original stack trace.
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                // OnExceptionCall sees the first non-fault exception and decides the path. True
                // gives exactly one more attempt, and false rethrows the original exception
                // unchanged.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadFilterDeliveries(productionUnitId);
                    }
                    catch (Exception exc)
                    {
                        // Any exception from the retry, a FaultException included, is reported
                        // through OnExceptionSecondCall instead of OnFaultException and then
                        // rethrown. The first exception is dropped, and there is no third attempt.
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadFilterDeliveries"); }
        }

        /// <summary>
        /// Works like LoadFilterDeliveries but also sends a FilterDelivery. The same filter
        /// instance is handed to both the first attempt and the retry.
        /// </summary>
        public virtual BusinessResult<FilterDelivery> LoadFilterDeliveriesWithFilter(Guid productionUnitId, FilterDelivery filter)
        {
            BeforeCall("LoadFilterDeliveriesWithFilter");
            try
            {
                return this.InnerInterface.LoadFilterDeliveriesWithFilter(productionUnitId, filter);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadFilterDeliveriesWithFilter(productionUnitId, filter);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadFilterDeliveriesWithFilter"); }
        }

        /// <summary>
        /// Loads one delivery by id. The proxy returns the service's BusinessResult without
        /// inspecting it, so an unknown id shows up only in that result or in an exception.
        /// </summary>
        public virtual BusinessResult<Delivery> LoadDelivery(Guid deliveryId)
        {
            BeforeCall("LoadDelivery");
            try
            {
                return this.InnerInterface.LoadDelivery(deliveryId);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadDelivery(deliveryId);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadDelivery"); }
        }

        /// <summary>
        /// Loads a single DeliveryTattooing by id, using the same bracketing and single retry as
        /// every other member.
        /// </summary>
        public virtual BusinessResult<DeliveryTattooing> LoadDeliveryTattooing(Guid id)
        {
            BeforeCall("LoadDeliveryTattooing");
            try
            {
                return this.InnerInterface.LoadDeliveryTattooing(id);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadDeliveryTattooing(id);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadDeliveryTattooing"); }
        }

        /// <summary>
        /// Passes specificationId, productionUnitId, deliveryDate, lastTattooingId and nbMax
        /// through unchanged. The proxy keeps no state between calls, so each page request is one
        /// independent remote call.
        /// </summary>
        public virtual PaginatedBusinessResult<Guid?, List<DeliveryTattooing>> LoadDeliveryTattooingSelectables(int specificationId, Guid productionUnitId, DateTime deliveryDate, Guid? lastTattooingId, int nbMax)
        {
            BeforeCall("LoadDeliveryTattooingSelectables");
            try
            {
                return this.InnerInterface.LoadDeliveryTattooingSelectables(specificationId, productionUnitId, deliveryDate, lastTattooingId, nbMax);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry reuses the same lastTattooingId and nbMax, so it requests
                        // exactly what the failed attempt requested.
                        return this.InnerInterface.LoadDeliveryTattooingSelectables(specificationId, productionUnitId, deliveryDate, lastTattooingId, nbMax);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadDeliveryTattooingSelectables"); }
        }

        /// <summary>
        /// Sends the caller's list and returns the service's list wrapped in a BusinessResult. The
        /// proxy never alters the input list, and a retry sends the same list instance again.
        /// </summary>
        public virtual BusinessResult<List<DeliveryTattooing>> CompleteDeliveryTattooings(List<DeliveryTattooing> deliveryTattooings)
        {
            BeforeCall("CompleteDeliveryTattooings");
            try
            {
                return this.InnerInterface.CompleteDeliveryTattooings(deliveryTattooings);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.CompleteDeliveryTattooings(deliveryTattooings);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("CompleteDeliveryTattooings"); }
        }

        /// <summary>
        /// All seven arguments go to the service as given, including the search text, the count nb
        /// and the ignoredTatooedIds list. Null, empty or negative values are not checked on this
        /// side.
        /// </summary>
        public virtual BusinessResult<List<TattooingSelection>> LoadTattooingSelections(int specificationId, Guid farmId, Guid productionUnitId, string text, int nb, DateTime deliveryDate, List<Guid> ignoredTatooedIds)
        {
            BeforeCall("LoadTattooingSelections");
            try
            {
                return this.InnerInterface.LoadTattooingSelections(specificationId, farmId, productionUnitId, text, nb, deliveryDate, ignoredTatooedIds);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadTattooingSelections(specificationId, farmId, productionUnitId, text, nb, deliveryDate, ignoredTatooedIds);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadTattooingSelections"); }
        }

        /// <summary>
        /// The delivery object and its specificationId, farmId and productionUnitId are forwarded
        /// without any check. The result carries no payload beyond the BusinessResult itself.
        /// </summary>
        public virtual BusinessResult AddDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery)
        {
            BeforeCall("AddDelivery");
            try
            {
                return this.InnerInterface.AddDelivery(specificationId, farmId, productionUnitId, delivery);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.AddDelivery(specificationId, farmId, productionUnitId, delivery);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("AddDelivery"); }
        }

        /// <summary>
        /// Takes the same four arguments as AddDelivery and follows the same single-retry path,
        /// differing only in the remote operation it calls.
        /// </summary>
        public virtual BusinessResult UpdateDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery)
        {
            BeforeCall("UpdateDelivery");
            try
            {
                return this.InnerInterface.UpdateDelivery(specificationId, farmId, productionUnitId, delivery);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.UpdateDelivery(specificationId, farmId, productionUnitId, delivery);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("UpdateDelivery"); }
        }

        /// <summary>
        /// Deletes a delivery by deliveryId alone. Success or failure is read from the returned
        /// BusinessResult or from a rethrown exception.
        /// </summary>
        public virtual BusinessResult DeleteDelivery(Guid deliveryId)
        {
            BeforeCall("DeleteDelivery");
            try
            {
                return this.InnerInterface.DeleteDelivery(deliveryId);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.DeleteDelivery(deliveryId);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("DeleteDelivery"); }
        }

        /// <summary>
        /// Only the delivery id is sent, with no flag value, unlike UpdateDeliveryIsExported just
        /// below.
        /// </summary>
        public virtual BusinessResult UpdateDeliveryIsEdited(Guid deliveryId)
        {
            BeforeCall("UpdateDeliveryIsEdited");
            try
            {
                return this.InnerInterface.UpdateDeliveryIsEdited(deliveryId);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.UpdateDeliveryIsEdited(deliveryId);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("UpdateDeliveryIsEdited"); }
        }

        /// <summary>
        /// The isExported flag is a parameter, and both true and false are forwarded as given
        /// together with the delivery id.
        /// </summary>
        public virtual BusinessResult UpdateDeliveryIsExported(Guid deliveryId, bool isExported)
        {
            BeforeCall("UpdateDeliveryIsExported");
            try
            {
                return this.InnerInterface.UpdateDeliveryIsExported(deliveryId, isExported);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.UpdateDeliveryIsExported(deliveryId, isExported);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("UpdateDeliveryIsExported"); }
        }

        /// <summary>
        /// Forwards the ear-tag number with the production unit, tattooing and delivery ids. Any
        /// checking is done by the service, and the proxy returns its result unchanged.
        /// </summary>
        public virtual BusinessResult CheckTattooingEarTagNo(Guid productionUnitId, Guid tattooingId, string earTagNo, Guid deliveryId)
        {
            BeforeCall("CheckTattooingEarTagNo");
            try
            {
                return this.InnerInterface.CheckTattooingEarTagNo(productionUnitId, tattooingId, earTagNo, deliveryId);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.CheckTattooingEarTagNo(productionUnitId, tattooingId, earTagNo, deliveryId);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("CheckTattooingEarTagNo"); }
        }

        /// <summary>
        /// Works like CheckTattooingEarTagNo but sends specificNo and takes no production unit id.
        /// </summary>
        public virtual BusinessResult CheckTattooingSpecificNo(Guid tattooingId, string specificNo, Guid deliveryId)
        {
            BeforeCall("CheckTattooingSpecificNo");
            try
            {
                return this.InnerInterface.CheckTattooingSpecificNo(tattooingId, specificNo, deliveryId);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.CheckTattooingSpecificNo(tattooingId, specificNo, deliveryId);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("CheckTattooingSpecificNo"); }
        }

        /// <summary>
        /// Sends only the production unit id and the ear-tag number. Unlike the two check
        /// operations above, no tattooing id or delivery id is involved.
        /// </summary>
        public virtual BusinessResult ClearEarTagNo(Guid productionUnitId, string earTagNo)
        {
            BeforeCall("ClearEarTagNo");
            try
            {
                return this.InnerInterface.ClearEarTagNo(productionUnitId, earTagNo);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.ClearEarTagNo(productionUnitId, earTagNo);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("ClearEarTagNo"); }
        }

        /// <summary>
        /// Preferences are keyed by userId here, not by farm or production unit as the delivery
        /// operations are.
        /// </summary>
        public virtual BusinessResult<PreferenceDelivery> LoadPreferenceDelivery(Guid userId)
        {
            BeforeCall("LoadPreferenceDelivery");
            try
            {
                return this.InnerInterface.LoadPreferenceDelivery(userId);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadPreferenceDelivery(userId);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("LoadPreferenceDelivery"); }
        }

        /// <summary>
        /// Pairs with LoadPreferenceDelivery, and both take the same userId. The caller's
        /// PreferenceDelivery object is forwarded as is.
        /// </summary>
        public virtual BusinessResult SavePreferenceDelivery(Guid userId, PreferenceDelivery preferenceDelivery)
        {
            BeforeCall("SavePreferenceDelivery");
            try
            {
                return this.InnerInterface.SavePreferenceDelivery(userId, preferenceDelivery);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.SavePreferenceDelivery(userId, preferenceDelivery);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("SavePreferenceDelivery"); }
        }

        /// <summary>
        /// Returns the number as a string inside a BusinessResult for one production unit and year.
        /// The value comes from the service, since the proxy computes nothing itself.
        /// </summary>
        public virtual BusinessResult<string> GetNextDeliveryNo(Guid productionUnitId, int year)
        {
            BeforeCall("GetNextDeliveryNo");
            try
            {
                return this.InnerInterface.GetNextDeliveryNo(productionUnitId, year);
            }
            catch (FaultException fe)
            {
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry asks again with the same productionUnitId and year, and
                        // whatever the service returns on that second call is what the caller
                        // receives.
                        return this.InnerInterface.GetNextDeliveryNo(productionUnitId, year);
                    }
                    catch (Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("GetNextDeliveryNo"); }
        }

        #endregion
    }
}
