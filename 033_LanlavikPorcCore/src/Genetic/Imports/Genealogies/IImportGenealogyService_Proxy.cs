/*
 * Client-side proxy that implements IImportGenealogyService by forwarding each call to
 * InnerInterface, which comes from ServiceProxyBase. Each call runs in the same order: BeforeCall
 * with the operation name, then the remote call, then exception handling that may retry once, and
 * finally AfterCall in a finally block. Fault exceptions are reported and rethrown without a
 * retry. Any other exception is retried once, and only when OnExceptionCall returns true.
 */
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Proxy du service des valeurs par défaut d'import
    /// </summary>
    public class IImportGenealogyService_Proxy : ServiceProxyBase<IImportGenealogyService>, IImportGenealogyService
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="endpointConfigurationName">endpointConfigurationName</param>
        /// <param name="wcfFileConfig">wcfFileConfig</param>
        /// <param name="context">context</param>
        /// <param name="serviceProvider">serviceProvider</param>
        public IImportGenealogyService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        /// <summary>
        /// Enregistre les valeurs par défaut lors d'un import
        /// </summary>
        /// <param name="farmId">farmId</param>
        /// <param name="defaultValue">defaultValue</param>
        public virtual void SaveImportDefaultValue(Guid farmId, ImportGenealogyDefaultValue defaultValue)
        {
            // The operation name is written out by hand here and again in the finally clause, so
            // renaming the operation means changing both literals.
            BeforeCall("SaveImportDefaultValue");
            // The outer try exists only for its finally, so AfterCall runs whether the inner block
            // completes normally or rethrows.
            try
            {
                try
                {
                    this.InnerInterface.SaveImportDefaultValue(farmId, defaultValue);
                }
                catch (FaultException fe)
                {
                    // This clause must stay above the general Exception clause, because
                    // FaultException derives from Exception and C# rejects a more derived catch
                    // placed after a general one. The fault is passed to OnFaultException, and
                    // throw; rethrows it with its stack trace kept.
                    this.OnFaultException(fe);
                    throw;
                }
                catch (Exception ex)
                {
                    // OnExceptionCall sees the first non-fault exception and chooses the path.
                    // True gives exactly one more attempt with the same farmId and defaultValue,
                    // and false rethrows the original exception unchanged.
                    if (OnExceptionCall(ex))
                    {
                        try
                        {
                            this.InnerInterface.SaveImportDefaultValue(farmId, defaultValue);
                        }
                        catch (Exception exc)
                        {
                            // Any exception from the retry, a FaultException included, goes to
                            // OnExceptionSecondCall rather than OnFaultException and is rethrown.
                            // The first exception is dropped, and there is no third attempt.
                            this.OnExceptionSecondCall(exc);
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            finally { AfterCall("SaveImportDefaultValue"); }
        }

        /// <summary>
        /// Charge les valeurs par défaut lors d'un import
        /// </summary>
        /// <param name="farmId">farmId</param>
        /// <returns>BusinessResult</returns>
        public virtual BusinessResult<ImportGenealogyDefaultValue> LoadImportDefaultValue(Guid farmId)
        {
            BeforeCall("LoadImportDefaultValue");
            try
            {
                // The service's BusinessResult is returned as is, and the finally clause still
                // runs AfterCall before control leaves the method.
                return this.InnerInterface.LoadImportDefaultValue(farmId);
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
                        // A retry that succeeds returns its own result, so the caller never learns
                        // that the first attempt failed.
                        return this.InnerInterface.LoadImportDefaultValue(farmId);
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
            finally { AfterCall("LoadImportDefaultValue"); }
        }
    }
}
