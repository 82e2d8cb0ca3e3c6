using System;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Stocke les différentes informations sur l'utilisation du processeur de thread exécuté pendant la mesure de <see cref="CpuStopWatch"/>.
    /// </summary>
    public class CpuStopWatchInfo
    {
        /// <summary>
        /// Priority is fixed at construction; Add only adds time.
        /// </summary>
        private readonly int _priority;
        /// <summary>
        /// La plus grande priorité système utilisé par le thread pendant la mesure.
        /// </summary>
        public int Priority
        {
            get { return _priority; }
        }

        private readonly int _id;

        /// <summary>
        /// Identifiant du thread dans l'application.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        internal CpuStopWatchInfo(System.Diagnostics.ProcessThread thread)
            : this(thread.Id, thread.TotalProcessorTime, thread.CurrentPriority)
        {
        }

        internal CpuStopWatchInfo(int id, TimeSpan time, int priority)
        {
            _id = id;
            _totalProcessorTime = time;
            _priority = priority;
        }

        private TimeSpan _totalProcessorTime;

        /// <summary>
        /// Le temps CPU utilisé pendant la durée de la mesure sur le thread.
        /// </summary>
        public TimeSpan TotalProcessorTime
        {
            get { return _totalProcessorTime; }
        }

        /// <summary>
        /// Adds another interval's CPU time for the same thread; the argument's priority is
        /// ignored.
        /// </summary>
        internal void Add(CpuStopWatchInfo thread)
        {
            _totalProcessorTime += thread.TotalProcessorTime;
        }
    }
}
