using System;
using System.Security;

namespace Lanlavik.IO
{
    /// <summary>
    ///  Les informations des evenements de lectures.
    /// </summary>
    public class ReadEventArgs : EventArgs
    {
        /// <summary>Position de départ des octets lus</summary>
        /// <value>The start position.</value>
        public long StartPosition { get; private set; }

        /// <summary>Longueur de la lecture</summary>
        /// <value>int</value>
        public int CountBytesReaded { get; private set; }

        /// <summary>Position à la lecture</summary>
        /// <value>Long</value>
        public long CurentPosition { get; private set; }

        /// <summary>
        /// Longueur total du flux.
        /// </summary>
        /// <value>The length of the stream.</value>
        public long StreamLength { get; private set; }

        /// <summary>
        /// Taux d'avancement (de 0 à 1).
        /// </summary>
        /// <value>The rate.</value>
        public float Rate
        {
            get
            {
                // CurentPosition 500 of StreamLength 2000 gives 0.25. Nothing clamps the result,
                // and a zero StreamLength makes the float division give NaN or infinity instead of
                // throwing.
                return (float)CurentPosition / (float)StreamLength;
            }
        }

        /// <summary>Paramètres propres à l'utilisation du flux. Pas toujours renseigné.</summary>
        /// <value>Object du threading bien souvent.</value>
        public Object ParamsOfEvents { get; set; }

        /// <summary>Initializes a new instance of the <see cref="ReadEventArgs"/> class.</summary>
        /// <param name="startPosition">Position de début de lecture.</param>
        /// <param name="countBytesReaded">Nombre d'octet lu.</param>
        /// <param name="curentPosition">Position actuelle.</param>
        /// <param name="streamLength">Longueur du flux.</param>
        public ReadEventArgs(long startPosition, int countBytesReaded, long curentPosition, long streamLength)
        {
            // Values are stored as given, with no check. The two-argument constructor below fills
            // them for a single-byte read, so position 10 gives start 9 and count 1.
            StartPosition = startPosition;
            CountBytesReaded = countBytesReaded;
            CurentPosition = curentPosition;
            StreamLength = streamLength;
        }

        /// <summary>Initializes a new instance of the <see cref="ReadEventArgs"/> class.</summary>
        /// <param name="curentPosition">Position actuelle.</param>
        /// <param name="streamLength">Longueur du flux.</param>
        public ReadEventArgs(long curentPosition, long streamLength)
            : this(curentPosition - 1, 1, curentPosition, streamLength)
        {
        }
    } //Class
} //NameSpace
