namespace Lanlavik.Maintenance
{
    using System;

    using Lanlavik.Data.Maintenance;

    /// <summary>
    /// Represents the event arguments passes to subscribers, i.e. the maintenance.
    /// </summary>
    public class MaintenanceEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Gets or sets the planned maintenance.
        /// </summary>
        public MaintenancePlanning MaintenancePlanning { get; set; }
        #endregion
    }
}
