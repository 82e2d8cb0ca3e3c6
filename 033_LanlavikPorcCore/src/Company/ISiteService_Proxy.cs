/*
 * Wraps each ISiteService call in a fixed sequence of hooks, taking InnerInterface, the
 * ISiteService instance, from ServiceProxyBase. BeforeCall and AfterCall receive the method name
 * as a string and bracket every call. AfterCall sits in a finally block, so it runs on success, on
 * rethrow and after a retry. A FaultException is passed to OnFaultException and rethrown with no
 * retry. For any other exception, OnExceptionCall decides whether the call is made once more, and
 * a failed retry goes to OnExceptionSecondCall before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Deriving from ServiceProxyBase&lt;ISiteService&gt; and also implementing ISiteService lets
    /// callers use this class wherever the interface is expected, while the base supplies
    /// InnerInterface and the hooks.
    /// </summary>
    public class ISiteService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ISiteService>, Lanlavik.Porc.Core.Company.ISiteService
    {
        #region Constructors
        /// <summary>
        /// All four arguments go unchanged to the base constructor; this class adds no setup and
        /// has no fields of its own.
        /// </summary>
        public ISiteService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region ISiteService Members
        /// <summary>
        /// Takes no arguments, so the retry repeats exactly the same request, and the
        /// BusinessResult from whichever attempt succeeds is returned as is.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Company.Site>> LoadSites()
        {
            // This literal must match the one given to AfterCall in the finally block, because the
            // two calls bracket the same operation by name.
            this.BeforeCall("LoadSites");
            try
            {
                return  this.InnerInterface.LoadSites();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // This catch comes before the general one, so a FaultException never reaches
                // OnExceptionCall and is never retried.
                this.OnFaultException(ex);
                // A bare throw rethrows the original exception with its stack trace, after the
                // hook has seen it.
                throw;
            }
            catch (System.Exception ex)
            {
                // A second attempt happens only when OnExceptionCall returns true; on false the
                // first exception is rethrown unchanged.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // There is no loop, so at most one retry is made and a third attempt never
                        // happens.
                        return  this.InnerInterface.LoadSites();
                    }
                    catch (System.Exception ex2)
                    {
                        // Any exception from the retry lands here, a FaultException included,
                        // rather than in OnFaultException, and it is this second exception, not
                        // the first, that propagates.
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
                // Runs after the return value is produced or the exception is rethrown, so it
                // fires once per call on every path, including the retry path.
                this.AfterCall("LoadSites");
            }
        }
        
        /// <summary>
        /// farmGroupId is sent unchanged on both attempts.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> LoadSiteIds(System.Guid farmGroupId)
        {
            this.BeforeCall("LoadSiteIds");
            try
            {
                return  this.InnerInterface.LoadSiteIds(farmGroupId);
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
                        return  this.InnerInterface.LoadSiteIds(farmGroupId);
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
                this.AfterCall("LoadSiteIds");
            }
        }
        
        /// <summary>
        /// The same ids list object is handed to the first attempt and to the retry; the proxy
        /// makes no copy of it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteSites(System.Collections.Generic.List<System.Guid> ids)
        {
            this.BeforeCall("DeleteSites");
            try
            {
                return  this.InnerInterface.DeleteSites(ids);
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
                        return  this.InnerInterface.DeleteSites(ids);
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
                this.AfterCall("DeleteSites");
            }
        }
        
        /// <summary>
        /// Returns the non-generic BusinessResult. A retry resends the same site object, and
        /// nothing in the proxy checks whether the failed first attempt had already taken effect.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddSite(Lanlavik.Porc.Core.Company.Site site)
        {
            this.BeforeCall("AddSite");
            try
            {
                return  this.InnerInterface.AddSite(site);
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
                        return  this.InnerInterface.AddSite(site);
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
                this.AfterCall("AddSite");
            }
        }
        
        /// <summary>
        /// site goes unchanged to InnerInterface.UpdateSite, with at most one retry and
        /// AfterCall("UpdateSite") on every exit.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateSite(Lanlavik.Porc.Core.Company.Site site)
        {
            this.BeforeCall("UpdateSite");
            try
            {
                return  this.InnerInterface.UpdateSite(site);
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
                        return  this.InnerInterface.UpdateSite(site);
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
                this.AfterCall("UpdateSite");
            }
        }
        #endregion
    }
}
