using System;
using System.Security;

namespace Lanlavik.IO
{
    /// <summary>
    ///  Les informations des evenements d'écriture.
    /// </summary>
    public class WriteEventArgs : EventArgs
    {
        /// <summary>Position de départ des octets écrits</summary>
        /// <value>The start position.</value>
        public long StartPosition { get; private set; }

        /// <summary>
        /// Longueur avant écriture
        /// </summary>
        /// <value>The length of the old.</value>
        public long OldLength { get; private set; }

        /// <summary>Longueur de l'écriture</summary>
        /// <value>int</value>
        public int CountBytesWrited { get; private set; }

        /// <summary>
        /// Longueur du flux depuis le début.
        /// </summary>
        /// <value>The length of the new.</value>
        public long NewLength { get; private set; }

        /// <summary>
        /// Longueur total du flux.
        /// </summary>
        /// <value>The final length.</value>
        public long FinalLength { get; private set; }

        /// <summary>
        /// Taux d'avancement (min0,max1).
        /// </summary>
        /// <value>The rate.</value>
        public float Rate
        {
            get
            {
                // NewLength 250 against FinalLength 1000 gives 0.25. Nothing clamps it, so writing
                // past FinalLength gives more than 1, and a zero FinalLength gives NaN or infinity
                // rather than an exception.
                return (float)NewLength / (float)FinalLength;
            }
        }

        /// <summary>Paramètres propres à l'utilisation du flux. Pas toujours renseigné.</summary>
        /// <value>Object du threading bien souvent.</value>
        public Object ParamsOfEvents { get; set; }

        /// <summary>Initializes a new instance of the <see cref="WriteEventArgs"/> class.</summary>
        /// <param name="startPosition">Position de début d'écriture.</param>
        /// <param name="oldLength">Longueur avant écriture.</param>
        /// <param name="countBytesWrited">Nombre d'octet ecrit.</param>
        /// <param name="newLength">Longueur après écriture.</param>
        /// <param name="finalLength">Longueur finale.</param>
        public WriteEventArgs(long startPosition, long oldLength, int countBytesWrited, long newLength, long finalLength)
        {
            // No relation between the lengths is enforced. MonitoredStream passes positions
            // instead of lengths when a write overwrites data without growing the stream.
            StartPosition = startPosition;
            OldLength = oldLength;
            CountBytesWrited = countBytesWrited;
            NewLength = newLength;
            FinalLength = finalLength;
        }
    } //Class
} //NameSpace
