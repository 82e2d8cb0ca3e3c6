/*
 * Converts a UsedVolumesData to and from the nested, partly encrypted binary block format kept in
 * a stream. Write emits a header block, then a mutable-data block wrapping an encrypted block.
 * That block holds the check date, the exhausted flag and one block per used volume, each with an
 * optional nested activity block. Read decodes this layout with the key set from KeysStore, and
 * the static Read first wraps a byte array, or nothing, in a stream.
 */
using System;
using System.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{

    /// <summary>
    /// Lecture des informations contenues dans le table Binaire situé dans IW_Registre
    /// </summary>
    internal class UsedVolumesDataContainer : DisposableBase
    {

        private Stream _usedVolumesStream;
        private const int DynamicDataRefPos = 16;

        internal UsedVolumesDataContainer(Stream usedVolumesStream)
        {
            _usedVolumesStream = usedVolumesStream;
        }

        internal UsedVolumesDataContainer()
        {
            _usedVolumesStream = new MemoryStream();
        }

        public Stream UsedVolumesStream
        {
            get { return _usedVolumesStream; }
        }

        /// <summary>
        /// Written into the header and handed to the reader, whose GetBlockStructure accepts only
        /// version 1.
        /// </summary>
        private readonly int VersionNumber = 1;

        internal virtual void Write(UsedVolumesData usedVolumesData)
        {
            UsedVolumesDataWriter usedVolumeDataWriter = new UsedVolumesDataWriter();
            using (BinaryBlock writerBlock = new BinaryBlock(usedVolumeDataWriter, BinaryBlockKind.Header))
            {
                writerBlock.Write(VersionNumber); // numéro de version de l'algo
                writerBlock.Write(Int32.MaxValue);  // Position du bloc contenant les données avec crypto et compression
            }
            using (BinaryBlock licenceDataBlock = new BinaryBlock(usedVolumeDataWriter,
                BinaryBlockKind.MutableData, DynamicDataRefPos))
            {
                // Encryption uses only the first key from KeysStore, while the reader receives the
                // whole key array.
                using (BinaryBlock cryptedLicenceDataBlock = new CryptedBinaryBlock(licenceDataBlock,
                    KeysStore<UsedVolumesData>.CryptingKeys[0].GetKey()))
                {
                    using (BinaryBlock usedVolumesInformationBlock = new BinaryBlock(cryptedLicenceDataBlock, BinaryBlockKind.UsedVolumesInformations))
                    {
                        usedVolumesInformationBlock.Write(usedVolumesData.LastCheck);
                        // The nullable flag is written as is, and the reader maps a null value
                        // back to null.
                        usedVolumesInformationBlock.Write(usedVolumesData.ExhaustedVolumes);

                        using (BinaryBlock usedVolumesRootBlock = new BinaryBlock(usedVolumesInformationBlock, BinaryBlockKind.UsedVolumes))
                        {
                            foreach (UsedVolume usedVolume in usedVolumesData.UsedVolumes)
                            {
                                // The field order must match the order in which
                                // UsedVolumesDataReader.HandledBlock dequeues values: Code, Value,
                                // Exhausted, ResourceId, ActivityResourceId and then
                                // InstalledValue.
                                using (BinaryBlock usedVolumesBlock = new BinaryBlock(usedVolumesRootBlock, BinaryBlockKind.UsedVolume))
                                {
                                    usedVolumesBlock.Write(usedVolume.Code);
                                    usedVolumesBlock.Write(usedVolume.Value);
                                    usedVolumesBlock.Write(usedVolume.Exhausted);
                                    usedVolumesBlock.Write(usedVolume.ResourceId);
                                    usedVolumesBlock.Write(usedVolume.ActivityResourceId);
                                    usedVolumesBlock.Write(usedVolume.InstalledValue);

                                    // An activity with a null or empty code is not written, so
                                    // after a round trip that volume comes back with a null
                                    // Activity.
                                    if (usedVolume.Activity != null && !String.IsNullOrEmpty(usedVolume.Activity.Code))
                                    {
                                        using (BinaryBlock activityBlock = new BinaryBlock(usedVolumesBlock, BinaryBlockKind.Activity))
                                        {
                                            activityBlock.Write(usedVolume.Activity.Code);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The stream is replaced only after every nested using block has been disposed. The
            // stream created by the parameterless constructor is then no longer referenced.
            _usedVolumesStream = usedVolumeDataWriter.LicenceStream;
        }

        internal virtual UsedVolumesData Read()
        {
            // An empty stream means nothing was ever stored; callers treat the resulting null as
            // data that needs a fresh check.
            if (_usedVolumesStream.Length == 0)
            {
                return null;
            }

            _usedVolumesStream.Seek(0, SeekOrigin.Begin);
            UsedVolumesDataReader usedVolumeDataReader =
                new UsedVolumesDataReader(_usedVolumesStream, VersionNumber);
            usedVolumeDataReader.CryptingKeys = KeysStore<UsedVolumesData>.CryptingKeys;
            try
            {
                return usedVolumeDataReader.Read();
            }
            catch
            {
                // Any failure during decoding surfaces as LicenceFormatException, and the original
                // exception is not attached.
                throw new LicenceFormatException("TODO");
            }
        }

        /// <summary>
        /// A null array gives an empty stream and therefore a null result.
        /// </summary>
        internal static UsedVolumesData Read(byte[] usedVolumesData)
        {
            MemoryStream ms;
            if (usedVolumesData != null)
            {
                ms = new MemoryStream(usedVolumesData);
            }
            else
            {
                ms = new MemoryStream();
            }
            ms.Seek(0, SeekOrigin.Begin);
            return new UsedVolumesDataContainer(ms).Read();
        }
    }
}
