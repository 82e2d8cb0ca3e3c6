using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
    /// <summary>
    /// Ecriture des données des volumétries utilisées
    /// </summary>
    internal class UsedVolumesDataWriter : BinaryBlockWriter
    {
        /// <summary>
        /// Adds nothing to BinaryBlockWriter; its LicenceStream holds the written data.
        /// </summary>
        public UsedVolumesDataWriter()
        {
        }
    }
}
