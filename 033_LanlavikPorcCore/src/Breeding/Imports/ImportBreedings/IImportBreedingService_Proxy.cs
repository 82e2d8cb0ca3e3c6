/*
 * Routes the IImportBreedingService operations through the base class's InnerInterface, wrapping
 * each with BeforeCall and, in a finally block, AfterCall, both labelled with the method name. A
 * FaultException is handed to OnFaultException and rethrown at once. For any other exception,
 * OnExceptionCall is asked whether to try again. On true, the call is repeated a single time with
 * the same arguments, and a second failure goes to OnExceptionSecondCall and is rethrown.
 */
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Holds no fields; the load, save and cross-breed import methods rely on the ServiceProxyBase
    /// state set up by the constructor.
    /// </summary>
    public class IImportBreedingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IImportBreedingService>, IImportBreedingService, Lanlavik.ServiceModel.IServiceBase
    {
        public IImportBreedingService_Proxy(
                     string endpointConfigurationName,
                     string wcfFileConfig,
                     Lanlavik.ServiceModel.ClientContextBase context,
                     Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }

        public virtual Lanlavik.Data.BusinessResult<ImportBreedingFile> LoadImportBreedingFile(
                     System.Nullable<System.Guid> farmGroupId,
                     System.Nullable<System.Guid> farmId)
        {
            this.BeforeCall("LoadImportBreedingFile");
            try
            {
                // Both ids may be null and are sent as they are; the proxy makes no choice between
                // farm group and farm.
                return this.InnerInterface.LoadImportBreedingFile(farmGroupId, farmId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // For example, if the first LoadImportBreedingFile call throws and OnExceptionCall
                // returns true, InnerInterface is called exactly twice. If the second call also
                // throws, OnExceptionSecondCall sees that exception and the caller gets it.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadImportBreedingFile(farmGroupId, farmId);
                    }
                    catch (System.Exception exc)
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
            finally
            {
                this.AfterCall("LoadImportBreedingFile");
            }
        }

        public virtual void SaveImportBreedingFile(
                     System.Nullable<System.Guid> farmGroupId,
                     System.Nullable<System.Guid> farmId,
                     ImportBreedingFile importBreedingFile)
        {
            this.BeforeCall("SaveImportBreedingFile");
            try
            {
                this.InnerInterface.SaveImportBreedingFile(farmGroupId, farmId, importBreedingFile);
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
                        // The same importBreedingFile object is sent again on the retry.
                        this.InnerInterface.SaveImportBreedingFile(farmGroupId, farmId, importBreedingFile);
                        return;
                    }
                    catch (System.Exception exc)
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
            finally
            {
                this.AfterCall("SaveImportBreedingFile");
            }
        }

        /// <summary>
        /// Returns InnerInterface's non-generic BusinessResult unchanged.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult ImportCrossBreeds(
                     int specificationId,
                     System.Guid farmId,
                     System.Nullable<System.Guid> repositoryId,
                     System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers.ImportBreedingCrossBreed> importCrossBreeds)
        {
            this.BeforeCall("ImportCrossBreeds");
            try
            {
                // repositoryId may be null and the import list may be empty; neither is checked
                // before forwarding.
                return this.InnerInterface.ImportCrossBreeds(specificationId, farmId, repositoryId, importCrossBreeds);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Faults are not retried, even though other exceptions may be.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.ImportCrossBreeds(specificationId, farmId, repositoryId, importCrossBreeds);
                    }
                    catch (System.Exception exc)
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
            finally
            {
                // Matches the BeforeCall label above, so renaming the method means changing both
                // literals.
                this.AfterCall("ImportCrossBreeds");
            }
        }
    }
}
