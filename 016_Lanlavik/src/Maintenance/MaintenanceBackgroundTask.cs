namespace Lanlavik.Maintenance
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Lanlavik.BackgroundTask;
    using Lanlavik.Data;
    using Lanlavik.Data.Maintenance;
    using Lanlavik.Progiciel;
    using Lanlavik.ServiceModel;

        /// <summary>
        /// Polls the server for planned maintenance and raises warnings that come closer together
        /// as the start nears. From the start onward it raises alerts instead.
        /// </summary>
        public class MaintenanceBackgroundTask : BackgroundTask.BackgroundTaskBase
    {
        /// <summary>
        /// Sets how often the server is asked again; the default is thirty minutes.
        /// </summary>
        private readonly TimeSpan _requestDelay = new TimeSpan(0, 30, 0);

        private MaintenancePlanning _maintenancePlanning;

        private DateTime? _lastMessageDate;

        /// <summary>
        /// Each row is {time left before start, minimum gap between messages}. Rows must stay in
        /// descending order of time left, because the first row that matches wins. Example: with 3
        /// hours left, the 1-hour row matches, so a warning repeats at most hourly. With 5 minutes
        /// left, only the zero row matches, so it repeats every minute.
        /// </summary>
        private TimeSpan[,] INFORMATIONDELAY = new TimeSpan[,] 
        {   
            { new TimeSpan(1, 0, 0, 0), new TimeSpan(1, 0, 0, 0) },
            { new TimeSpan(1, 0, 0), new TimeSpan(1, 0, 0) },
            { new TimeSpan(0, 10, 0), new TimeSpan(0, 10, 0) },
            { new TimeSpan(0), new TimeSpan(0, 1, 0) }
        };

        private DateTime _lastMaintenanceRequestDate;
        /// <summary>
        /// Sets how often the base task runs. Server requests are further throttled by
        /// _requestDelay.
        /// </summary>
        private static readonly TimeSpan DEFAULTMINDELAY = new TimeSpan(0,1,0); 

        /// <summary>
        /// Initializes a new instance of the <see cref="MaintenanceBackgroundTask"/> class.
        /// </summary>
        public MaintenanceBackgroundTask()
            : base(DEFAULTMINDELAY)
        {
        }   
        /// <summary>
        /// Initializes a new instance of the <see cref="MaintenanceBackgroundTask"/> class.
        /// </summary>
        public MaintenanceBackgroundTask(TimeSpan maintenanceMinDelay)
            : base(DEFAULTMINDELAY)
        {
            // A zero delay keeps the thirty-minute default instead of polling the server on every
            // run.
            if (maintenanceMinDelay.TotalSeconds != 0)
            {
                _requestDelay = maintenanceMinDelay;
            }
            
        }
        #region MaintenanceWarning event
        /// <summary>
        /// Occurs when a maintenance message should be displayed.
        /// </summary>
        public event EventHandler<MaintenanceEventArgs> MaintenanceWarning;

        /// <summary>
        /// Raises the <see cref="MaintenanceWarning"/> event.
        /// </summary>
        /// <param name="e">Represents the event arguments passes to subscribers, i.e. the maintenance. </param>
        private void OnMaintenanceWarningAsync(MaintenanceEventArgs e)
        {
            if (MaintenanceWarning != null)
            {
                MaintenanceWarning(this, e);
            }
        }
        #endregion

        #region MaintenanceAlert event
        /// <summary>
        /// Occurs when an alert  maintenance message should be displayed.
        /// It occurs at starting time and every interval defined previously by the maintenance warning.
        /// </summary>
        public event EventHandler<MaintenanceEventArgs> MaintenanceAlert;
        /// <summary>
        /// Raises the <see cref="MaintenanceAlert"/> event.
        /// </summary>
        /// <param name="e">Represents the event arguments passes to subscribers, i.e. the maintenance. </param>
        private void OnMaintenanceAlertAsync(MaintenanceEventArgs e)
        {
            if (MaintenanceAlert != null)
            {
                MaintenanceAlert(this, e);
            }
        }
        #endregion


        /// <summary>
        /// Provides a bool that whether the current maintenance message should be displayed.
        /// </summary>
        /// <returns>Whether the current maintenance message should be displayed</returns>
        private bool ShouldDisplayAsync(DateTime? lastMessageDate, DateTime maintenanceStartingDate)
        {
            DateTime now = DateTime.Now;
            // The first message is always shown. After the start, a message is shown on every run.
            if (!lastMessageDate.HasValue || now >= maintenanceStartingDate)
            {
                return true;
            }

            TimeSpan lastMessageDelay = now - lastMessageDate.Value;
            TimeSpan maintenanceDelay = maintenanceStartingDate - now;
            // Here the time left is positive, so the last row, whose threshold is zero, always
            // matches and ends the loop.
            for (int i = 0; i < this.INFORMATIONDELAY.Length; i++)
            {
                if (maintenanceDelay >= this.INFORMATIONDELAY[i, 0])
                {
                    return lastMessageDelay >= this.INFORMATIONDELAY[i, 1];
                }
            }

            return false;
        }


        /// <summary>
        /// Retrieves the current maintenance from the server, or keeps the previous one when the request fails.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private MaintenancePlanning GetMaintenancePlanningFromServerAsync(MaintenancePlanning oldMaintenancePlanning)
        {
            // The request time is set before the call, so a failing server is retried only after
            // the next delay.
            _lastMaintenanceRequestDate = DateTime.Now;

            try
            {

                // A null result and a null value both mean no maintenance is planned.
                BusinessResult<MaintenancePlanning> businessResult = ServiceProviderHelper<IMaintenanceService>.Instance.GetActiveMaintenance();

                if (businessResult != null)
                {
                    // Si aucune maintenance d'actuellement planifiée to return an empty MaintenanceInfo.
                    return businessResult.Value ?? new MaintenancePlanning();
                }


                return new MaintenancePlanning();

            }
            catch (Exception)
            {
                // When the request fails, the last known planning is kept so warnings carry on.
                return oldMaintenancePlanning ?? new MaintenancePlanning();
            }

        }
         
        /// <summary>
        /// Executes the code of the background task.
        /// </summary>
        protected override void ExecuteInternalAsync()
        {



            // On vérifie toutes les 30 min sur le server si une nouvelle information  a été publié
            if (this._maintenancePlanning == null || DateTime.Now - _lastMaintenanceRequestDate >= _requestDelay)
            {
                // After this step the planning is never null, because the request always returns
                // an instance.
                this._maintenancePlanning = GetMaintenancePlanningFromServerAsync(this._maintenancePlanning);

            }

            // Si aucune maintenance d'actuellement planifiée ou si le message ne doit pas être affiché pour l'instant retourné.
            if (this._maintenancePlanning.PlannedBegin.Year == 1)
            {
                return;
            }

            if (!ShouldDisplayAsync(this._lastMessageDate, this._maintenancePlanning.PlannedBegin))
            {
                return;
            }

            // Refresh the current maintenance planning before sending the message.
            this._maintenancePlanning = GetMaintenancePlanningFromServerAsync(this._maintenancePlanning);

            // The maintenance may have been cancelled in the meantime.
            if (this._maintenancePlanning.PlannedBegin.Year == 1)
            {
                return;
            }

            // The display time is recorded before raising the event, so a subscriber that throws
            // does not cause an immediate repeat.
            this._lastMessageDate = DateTime.Now;

            // The start time is checked against the refreshed planning, so a rescheduled start
            // switches correctly between warning and alert.
            if (DateTime.Now < this._maintenancePlanning.PlannedBegin)
            {
                OnMaintenanceWarningAsync(new MaintenanceEventArgs { MaintenancePlanning = this._maintenancePlanning });
            }
            else
            {
                OnMaintenanceAlertAsync(new MaintenanceEventArgs { MaintenancePlanning = this._maintenancePlanning });

            }
        }
    }
}
