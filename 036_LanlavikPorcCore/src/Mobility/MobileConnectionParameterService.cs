/*
 * Provides mobile-connection services: reporting the host's computer name and synchronisation
 * port, deleting breeding events after a date for a production unit in the current domain, and
 * running a queued mobile sync task. The sync task marks its queue entry Running, loads and
 * deserialises its stored parameter, parses the embedded JSON into production-unit data, hands
 * that data to MobileSyncService for integration, then records Succeeded or Error on the queue
 * entry. A single BusinessResult accumulates every step's outcome, so an early failure skips the
 * later steps and decides both the final queue status and the treatment report's state.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

using System.Collections.Concurrent;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Web;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Networks;
using Lanlavik.Porc.Common.JSON;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Progiciel.Task;


using Lanlavik.Data.Task;


namespace Lanlavik.Porc.Core.Mobility
{
    public class MobileConnectionParameterService : ServiceBase, IMobileConnectionParameterService
    {
        #region IMobileConnectionParameterService membres

        public MobileConnectionParameter GetComputerNameAndMobilityPort()
        {
            MobileConnectionParameter _mobileparameter = new MobileConnectionParameter { ComputerName = NetworkHelper.GetComputerName(), Port = POSynchroHelper.SynchroPortNumber };
            return _mobileparameter;
        }

        public BusinessResult DeleteBreedingEventsAfterDate(Guid productionUnitId, DateTime deleteDate)
        {
            return MobileSyncDal.DeleteBreedingEventsAfterDate(ServiceContext.Current.DomainId, productionUnitId, deleteDate);
        }

        /// <summary>
        /// Returns nothing, so the outcome is visible only through the queue status and the
        /// treatment report; an unexpected exception is rethrown after the queue entry is set to
        /// Error.
        /// </summary>
        public void ExecuteMobileSyncTaskAsync(int specificationId, Guid taskId, Guid taskQueueId)
        {
            BusinessResult _ret = new BusinessResult();
            MobileTaskParameter _mtp = null;
            MobileProductionUnitData _objetMobile = null;

            try
            {
                _ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Running));

                if (_ret.IsSuccess)
                {
                    BusinessResult<string> _brsTaskParameter = POTaskDal.LoadTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId);
                    _ret.Merge(_brsTaskParameter);
                    if (_ret.IsSuccess)
                    {
                        _mtp = SerializerHelper.Deserialize(typeof(MobileTaskParameter), _brsTaskParameter.Value) as MobileTaskParameter;
                        bool _isValid;
                        string _errorMessage;
                        // A DateTimeJSONConverter is supplied so that the converter reads the
                        // dates in the mobile payload. If parsing fails, the error is recorded and
                        // the integration step is skipped.
                        _objetMobile = Lanlavik.ServiceModel.Web.JsonHelper.Deserialize<MobileProductionUnitData>(_mtp.Data, new List<JavaScriptConverter> { new DateTimeJSONConverter() }, out _isValid, out _errorMessage);
                        if (!_isValid)
                        {
                            _ret.AddError(ErrorMobility.JSONInvalid, "Core.Mobility.Errors.JSONInvalid", new object[0]);
                        }
                    }
                }

                if (_ret.IsSuccess)
                {
                    // Only the first production unit's id is passed, along with the domain id
                    // carried in the payload rather than the one from the service context.
                    _ret.Merge(MobileSyncService.IntegrateData(specificationId, _objetMobile.DomainId, _objetMobile.ProductionUnits[0].Id, _objetMobile, _mtp.TreatmentReportId));
                }

                // enregistrer etat queue
                if (_ret.IsSuccess)
                {
                    _ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Succeeded));
                }
                else
                {
                    _ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Error));
                }
            }
            catch (Exception ex)
            {
                // ca ne dois pas arrivé
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur sur la tâche {0} ({1})", taskQueueId, ex.Message));
                _ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Error));
                throw;
            }
            finally
            {
                // The report is closed only after the parameter has been read, because its id
                // comes from the parameter. It is stamped Ok or Failed from the merged result,
                // which includes the final queue-status update, and timed with local DateTime.Now.
                if (_mtp != null)
                {
                    TreatmentState _ts = _ret.IsSuccess ? TreatmentState.Ok : TreatmentState.Failed;

                    POTreatmentReportHelper.EndTreatmentReport(ServiceContext.Current.DomainId, _mtp.TreatmentReportId, POTreatmentType.MobileSync, _ts, DateTime.Now);
                }
            }
        }


        #endregion
    }
}
