/*
 * Forwards the loading and saving of a user's navigation defaults to the InnerInterface channel of
 * ServiceProxyBase. Both methods use the same frame. BeforeCall and AfterCall receive the name of
 * the operation. A fault is reported and rethrown. For any other exception, OnExceptionCall can
 * allow one repeat of the call.
 */
namespace Lanlavik.Porc.Core.Company
{
    using System;
    using System.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    /// <summary>
    /// <see cref="INavigationService"/> proxy.
    /// </summary>
    public class INavigationService_Proxy : ServiceProxyBase<INavigationService>, INavigationService
    {
        #region Constructor
        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="wcfFileConfig">WCF config file path.</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">Service provider.</param>
        public INavigationService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }
        #endregion

        #region INavigationService Members

        /// <summary>
        /// Loads the default values.
        /// </summary>
        /// <param name="userId">The user id.</param>
        public virtual BusinessResult<NavigationSelectionView> LoadDefaultValues(Guid userId)
        {
            // BeforeCall runs before the try, so AfterCall pairs with it only once the try has
            // started.
            this.BeforeCall("LoadDefaultValues");
            try { return this.InnerInterface.LoadDefaultValues(userId); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // If the retry succeeds, its NavigationSelectionView result replaces the failed
                // first attempt.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadDefaultValues(userId); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadDefaultValues");}
        }
        #endregion

        #region INavigationService Members

        /// <summary>
        /// Saves the default values.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="selectionView">The selection view.</param>
        public virtual void SaveDefaultValues(Guid userId, NavigationSelectionView selectionView)
        {
            this.BeforeCall("SaveDefaultValues");
            // The call returns nothing, so success simply means that no exception was thrown by
            // the channel.
            try { this.InnerInterface.SaveDefaultValues(userId, selectionView); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // On this void path, a successful retry lets the method finish normally, and the
                // caller cannot tell that a second attempt happened. A failed retry rethrows the
                // second exception after OnExceptionSecondCall.
                if(this.OnExceptionCall(ex)) { try { this.InnerInterface.SaveDefaultValues(userId, selectionView); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("SaveDefaultValues");}
        }
        #endregion
    }
}
