/*
 * Forwards eight load, add, update, delete and copy operations to the inner interface provided by
 * ServiceProxyBase. Each method runs BeforeCall with its own name, makes the inner call, and runs
 * AfterCall in a finally block. A FaultException goes to OnFaultException and is rethrown at once.
 * Other exceptions can earn one retry through OnExceptionCall. The retry rule draws no line
 * between reads and writes: AddThird, UpdateThird, DeleteThirds and the copy methods are reissued
 * with the same arguments just as the loads are. No state is kept between calls.
 */
namespace Lanlavik.Porc.Core.Thirds
{
	using System;
	
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Runtime.Proxies;
	
	
	public class IThirdService_Proxy : ServiceProxyBase<IThirdService>, IThirdService
	{
		
		/// <summary>
		/// All arguments go to the base constructor unchanged.
		/// </summary>
		public IThirdService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
				base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<Third>> LoadThirds(System.Guid farmId)
		{
            this.BeforeCall("LoadThirds");
            try
            {
                return this.InnerInterface.LoadThirds(farmId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // OnFaultException is called before the rethrow, so the hook sees the fault and
                // the caller still gets the same exception object, unless the hook throws first.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadThirds(farmId);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadThirds");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<Third>> LoadThirdsFromIds(System.Collections.Generic.List<System.Guid> thirdIds, ThirdPart thirdPart)
		{
            this.BeforeCall("LoadThirdsFromIds");
            try
            {
                // The proxy does not check thirdIds or thirdPart, so a null or empty list is
                // handled, or rejected, by the inner interface.
                return this.InnerInterface.LoadThirdsFromIds(thirdIds, thirdPart);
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
                        // For example, if the first call throws a non-fault exception,
                        // OnExceptionCall returns true and this retry returns a result, then the
                        // caller gets that result with no exception, and AfterCall still runs
                        // once.
                        return this.InnerInterface.LoadThirdsFromIds(thirdIds, thirdPart);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadThirdsFromIds");
            }
		}
		
		public virtual BusinessResult UpdateThird(System.Guid farmId, Third third)
		{
            this.BeforeCall("UpdateThird");
            try
            {
                return this.InnerInterface.UpdateThird(farmId, third);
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
                        // A retried UpdateThird receives the very same farmId and third instance
                        // as the failed first attempt.
                        return this.InnerInterface.UpdateThird(farmId, third);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("UpdateThird");
            }
		}
		
		public virtual BusinessResult AddThird(System.Guid farmId, Third third)
		{
            this.BeforeCall("AddThird");
            try
            {
                // The plain BusinessResult is handed back from whichever attempt succeeded.
                return this.InnerInterface.AddThird(farmId, third);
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
                        return this.InnerInterface.AddThird(farmId, third);
                    }
                    catch (System.Exception ex1)
                    {
                        // If OnExceptionCall returns true but the retry also throws, the hooks run
                        // in the order OnExceptionCall, OnExceptionSecondCall, AfterCall, and the
                        // caller receives the retry's exception.
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("AddThird");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteThirds(System.Collections.Generic.List<System.Guid> ids)
		{
            this.BeforeCall("DeleteThirds");
            try
            {
                // The Guid list inside the returned BusinessResult comes straight from the inner
                // interface; the proxy neither reads nor filters it.
                return this.InnerInterface.DeleteThirds(ids);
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
                        // The same ids list reference is passed to the retry.
                        return this.InnerInterface.DeleteThirds(ids);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("DeleteThirds");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<RepositoryThird>> LoadRepositoryThirds(System.Guid repositoryId)
		{
            this.BeforeCall("LoadRepositoryThirds");
            try
            {
                return this.InnerInterface.LoadRepositoryThirds(repositoryId);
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
                        return this.InnerInterface.LoadRepositoryThirds(repositoryId);
                    }
                    catch (System.Exception ex1)
                    {
                        // As in every method here, a second failure is reported only through
                        // OnExceptionSecondCall, and the first exception is dropped.
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadRepositoryThirds");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<Third>> CopyThirds(System.Guid farmId, System.Collections.Generic.List<System.Guid> thirdIds)
		{
            this.BeforeCall("CopyThirds");
            try
            {
                // For example, if this first CopyThirds call throws a FaultException, there is no
                // second call: OnFaultException runs, then AfterCall, and the caller sees the
                // fault.
                return this.InnerInterface.CopyThirds(farmId, thirdIds);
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
                        // farmId and thirdIds are reused unchanged, and the returned list comes
                        // from whichever attempt succeeded.
                        return this.InnerInterface.CopyThirds(farmId, thirdIds);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("CopyThirds");
            }
		}

		public virtual BusinessResult<System.Collections.Generic.List<Third>> CopyThirdsFromRepository(System.Guid farmId, System.Collections.Generic.List<RepositoryConceptEntityKey> thirdKeys)
		{
            this.BeforeCall("CopyThirdsFromRepository");
            try
            {
                // thirdKeys is passed through unchanged on both attempts, with no check on null or
                // empty lists.
                return this.InnerInterface.CopyThirdsFromRepository(farmId, thirdKeys);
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
                        return this.InnerInterface.CopyThirdsFromRepository(farmId, thirdKeys);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
                        throw;
                    }
                }
                else
                {
                    // On this path OnExceptionSecondCall is never called, and the first exception
                    // reaches the caller.
                    throw;
                }
            }
            finally
            {
                // BeforeCall and AfterCall each run once per proxy call, whether the inner method
                // was called once or twice.
                this.AfterCall("CopyThirdsFromRepository");
            }
		}
	}
}
