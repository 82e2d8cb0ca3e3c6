/*
 * Forwards ExportDataTask, ExportPregnantSowNumbers and LoadPregnantSowNumbers to the inner
 * interface that ServiceProxyBase exposes. Each call is framed by BeforeCall and AfterCall, both
 * given the operation's name. A FaultException goes to OnFaultException and is rethrown with no
 * second attempt. Any other exception is passed to OnExceptionCall, whose boolean result decides
 * whether the same call is made once more with the same arguments. The class keeps no fields of
 * its own, so any state it relies on lives in the base class.
 */
namespace Lanlavik.Porc.Core.Specific.Lorratro
{
	using System;
	
	using Lanlavik.Data;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Runtime.Proxies;
	
	
	/// <summary>
	/// Proxy for the Lorratro export service, with the same hook order and single-retry rule as the
	/// other proxies in this assembly.
	/// </summary>
	public class IExportLorratroService_Proxy : ServiceProxyBase<IExportLorratroService>, IExportLorratroService
	{
		
		/// <summary>
		/// All four arguments go to the base constructor unchanged, and nothing else happens during
		/// construction.
		/// </summary>
		public IExportLorratroService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
				base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		public virtual void ExportDataTask(System.Guid taskId, System.Guid taskQueueId, bool isTestEnvironment)
		{
            // BeforeCall sits outside the try, so if it throws, neither the inner call nor
            // AfterCall runs.
            this.BeforeCall("ExportDataTask");
            try
            {
                // The inner try holds the catches and the outer try holds only the finally, so
                // AfterCall runs after a successful first call, after a successful retry and after
                // any rethrow alike.
                try
                {
                    this.InnerInterface.ExportDataTask(taskId, taskQueueId, isTestEnvironment);
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    this.OnFaultException(ex);
                    // Faults are never retried: the bare throw rethrows the same FaultException
                    // with its stack trace once the hook has seen it.
                    throw;
                }
                catch (System.Exception ex)
                {
                    // A true result allows exactly one more attempt, so the inner method runs at
                    // most twice per proxy call; false rethrows the original exception.
                    if (this.OnExceptionCall(ex))
                    {
                        try
                        {
                            this.InnerInterface.ExportDataTask(taskId, taskQueueId, isTestEnvironment);
                            return;
                        }
                        catch (System.Exception ex1)
                        {
                            // A failed retry lands here even if it is a FaultException, never in
                            // OnFaultException, and the caller receives this second exception
                            // rather than the first.
                            this.OnExceptionSecondCall(ex1);
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExportDataTask");
            }
		}
		
		public virtual BusinessResult ExportPregnantSowNumbers(bool isTestEnvironment)
		{
            this.BeforeCall("ExportPregnantSowNumbers");
            try
            {
                // The BusinessResult from the inner interface is returned as it is; the proxy does
                // not inspect it.
                return this.InnerInterface.ExportPregnantSowNumbers(isTestEnvironment);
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
                        return this.InnerInterface.ExportPregnantSowNumbers(isTestEnvironment);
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
                this.AfterCall("ExportPregnantSowNumbers");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<ExportLorratroSite>> LoadPregnantSowNumbers(LorratroPartnershipStaticParameter parameters, System.DateTime exportDate)
		{
            this.BeforeCall("LoadPregnantSowNumbers");
            try
            {
                // The retry receives the same parameters reference and exportDate as the first
                // attempt.
                return this.InnerInterface.LoadPregnantSowNumbers(parameters, exportDate);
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
                        return this.InnerInterface.LoadPregnantSowNumbers(parameters, exportDate);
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
                // AfterCall gets the same operation name as BeforeCall and runs on every exit path
                // once BeforeCall has returned.
                this.AfterCall("LoadPregnantSowNumbers");
            }
		}
	}
}
