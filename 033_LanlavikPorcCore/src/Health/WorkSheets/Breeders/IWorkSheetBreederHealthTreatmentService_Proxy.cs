/*
 * Wraps the breeder health treatment worksheet query in the shared proxy sequence: hooks named
 * after the method, a FaultException reported and rethrown, and one optional retry for other
 * exceptions. Unlike the other paginated services, the position is a string key.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    public class IWorkSheetBreederHealthTreatmentService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreederHealthTreatmentService>, Lanlavik.Porc.Core.Health.WorkSheets.Breeders.IWorkSheetBreederHealthTreatmentService
    {
        #region Constructors
        public IWorkSheetBreederHealthTreatmentService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region IWorkSheetBreederHealthTreatmentService Members
        /// <summary>
        /// firstTreatmentKey is a string, matching the string first type argument of the result;
        /// null or empty values are forwarded as given. farmGroupId, filter, nbRecord and today are
        /// reused unchanged on the retry.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<string, Lanlavik.Porc.Core.Health.WorkSheets.Breeders.WorkSheetBreederHealthTreatmentLoaded> LoadWorkSheetBreederHealthTreatmentPaginated(System.Guid farmGroupId, Lanlavik.Porc.Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatment filter, string firstTreatmentKey, int nbRecord, System.DateTime today)
        {
            this.BeforeCall("LoadWorkSheetBreederHealthTreatmentPaginated");
            try
            {
                return  this.InnerInterface.LoadWorkSheetBreederHealthTreatmentPaginated(farmGroupId, filter, firstTreatmentKey, nbRecord, today);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // The FaultException is reported before the bare throw, so the hook sees it before
                // the caller does.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // The second attempt uses the identical argument list, including the same
                        // firstTreatmentKey, so it requests the same page as the first.
                        return  this.InnerInterface.LoadWorkSheetBreederHealthTreatmentPaginated(farmGroupId, filter, firstTreatmentKey, nbRecord, today);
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
                // Fires once per invocation on every exit path.
                this.AfterCall("LoadWorkSheetBreederHealthTreatmentPaginated");
            }
        }
        #endregion
    }
}
