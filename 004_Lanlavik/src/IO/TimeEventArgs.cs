using System;
using System.Security;

namespace Lanlavik.IO
{
    /// <summary>Argument de l'event pour TemporizedStream.</summary>
    public class TimeEventArgs : EventArgs
    {
        #region Attributs
        /// <summary>Heure de départ.</summary>
        /// <value>The start time.</value>
        public DateTime StartTime { get; private set; }

        /// <summary>Positon courante du flux.</summary>
        /// <value>Long</value>
        public long CurentPosition { get; private set; }

        /// <summary>Heure actuelle.</summary>
        /// <value>The current time.</value>
        public DateTime CurrentTime { get; private set; }

        /// <summary>
        /// Temps écoulé depuis dernière intervention
        /// </summary>
        /// <value>The delta time.</value>
        public double DeltaTime
        {
            get
            {
                // These are milliseconds from StartTime to CurrentTime, both taken from
                // DateTime.Now, so a system clock change can make the value jump or go negative.
                return (CurrentTime - StartTime).TotalMilliseconds;
            }
        }
        #endregion
        /// <summary>Paramètres propres à l'utilisation du flux. Pas toujours renseigné.</summary>
        /// <value>Object du threading bien souvent.</value>
        public Object ParamsOfEvents { get; set; }
        /// <summary>Initializes a new instance of the <see cref="TimeEventArgs"/> class.</summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="curentPosition">The curent position.</param>
        public TimeEventArgs(DateTime startTime, long curentPosition)
        {
            StartTime = startTime;
            CurentPosition = curentPosition;
            CurrentTime = DateTime.Now;
            // A MinValue start would give a huge delta, so it is replaced by the current time and
            // the delta becomes 0.
            if (StartTime == DateTime.MinValue)
            {
                StartTime = CurrentTime;
            }
        }
    }
}
