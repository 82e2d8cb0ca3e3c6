using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Classe implémentant l'écriture d'octets dans un flux mémoire.
    /// </summary>
    internal class LicenceWriter : BinaryBlockWriter
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LicenceWriter"/>.
        /// </summary>
        public LicenceWriter() : base()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LicenceWriter"/>.
        /// </summary>
        /// <param name="stream">Flux sur lequel écrire.</param>
        public LicenceWriter(Stream stream)
            : base(stream)
        {
        }


        /// <summary>
        /// This overload writes nothing and leaves the stream unchanged.
        /// </summary>
        public void Write(Stream stream)
        {
        }
    }
}
