using System;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// EventArgs d'un NeedIterationData si le TimeOut par défaut est atteint.
    /// </summary>
    public class DataTimeoutEventArgs : SplitDataEventArgs
    {
        /// <summary>
        /// Set once in the constructor; the Duration property exposes it read-only.
        /// </summary>
        private TimeSpan _duration;

        /// <summary>
        /// Constructeur d'un DataTimeoutEventArgs.
        /// </summary>
        /// <param name="iteration">l'itération à laquelle appartient le TimeOut</param>
        /// <param name="duration">la durée écoulée depuis la réquisition des données</param>
        public DataTimeoutEventArgs(Iteration iteration, TimeSpan duration)
            : base(iteration)
        {
            // The elapsed time is captured at the moment the event is raised, so handlers deciding
            // the Action see a fixed value.
            _duration = duration;
        }

        /// <summary>
        /// Action à adopter lorsque la durée maximale est atteinte.
        /// </summary>
        public DataTimeoutAction Action
        { get; set; }

        /// <summary>
        /// La durée écoulée depuis la réquisition des données.
        /// </summary>
        public TimeSpan Duration
        {
            get { return _duration; }
        }
    }
}
