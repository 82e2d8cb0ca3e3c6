/*
 * Writes internal licences as nested binary blocks: a header, an immutable part that is encrypted
 * and signed, and a mutable part that is only encrypted. Write produces a whole licence.
 * CopyImmutableData followed by WriteMutableData rewrites an existing licence and keeps its signed
 * immutable bytes as they are. Both paths place the two parts at fixed offsets (16 and 24) from
 * where the licence starts in the stream, and the value order here must match what
 * InternalLicenceReader dequeues.
 */
using System;
using System.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;
using System.Security.Cryptography;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data.Licence.InternalProtection
{
    internal class InternalLicenceWriter : BinaryBlockWriter
    {
        /// <summary>
        /// Position relative des données immuables.
        /// </summary>
        private const int ImmutableDataPosition = 16;

        /// <summary>
        /// Position relative des données mutables.
        /// </summary>
        private const int MutableDataPosition = 24;

        /// <summary>
        /// Clé privée utilisée pour signer la licence interne.
        /// </summary>
        internal byte[] SigningPrivateKey { get; set; }

        /// <summary>
        /// Clé utilisée pour crypter la licence interne.
        /// </summary>
        internal byte[] CryptingKey { get; set; }

        internal InternalLicenceWriter(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Copies the whole existing licence from input's current position into LicenceStream, then
        /// moves LicenceStream to where the mutable data began, so WriteMutableData writes the new
        /// mutable block from there. input must be seekable, with the licence header at its current
        /// position.
        /// </summary>
        internal void CopyImmutableData(Stream input)
        {
            long inputStartPosition = input.Position;
            long licenceStartPosition = this.LicenceStream.Position;
            // Sized to the bytes left in input; the cast limits this to the int range.
            MemoryStream inputBuffer = new MemoryStream((int)(input.Length - inputStartPosition));

            // Copie du flux en entrée dans un tampon et obtention de la position
            // du bloc binaire des données mutables.
            StreamHelper.CopyStream(input, inputBuffer);
            int mutableDataPosition;
            // Disposing the reader also disposes the buffer, which is needed only to read this one
            // position.
            using (BinaryReader reader = new BinaryReader(inputBuffer))
            {
                // At offset 24 (MutableDataPosition) the licence holds an Int32 kind followed by
                // the Int32 position of the mutable data block, taken as a position in the input
                // stream.
                reader.BaseStream.Position = MutableDataPosition;
                reader.ReadInt32(); // On ignore le Kind
                // E.g. a licence starting at input position 0 with mutable data at 180, copied to
                // an output that started at 40, leaves LicenceStream at 220.
                mutableDataPosition = reader.ReadInt32();
            }

            // Copie de la licence dans sa totalité.
            input.Position = inputStartPosition;
            // Input was rewound because the buffer copy had read it to the end; this second copy
            // also carries the old mutable block, which is then written over from the mutable data
            // position.
            StreamHelper.CopyStream(input, this.LicenceStream);

            // Le positionnement doit être exactement à la fin des données immuables contenues dans le flux.
            this.LicenceStream.Position = (mutableDataPosition - inputStartPosition) + licenceStartPosition; 
        }

        /// <summary>
        /// Writes the mutable block at startPosition + 24, encrypted with CryptingKey and holding
        /// only LockingDate. It is the last step of Write and also runs on its own after
        /// CopyImmutableData.
        /// </summary>
        internal void WriteMutableData(InternalLicenceBase internalLicence, long startPosition)
        {
            // Bloc 3 : données mutables de la licence
            using (BinaryBlock mutableData = new BinaryBlock(this, BinaryBlockKind.MutableData,
                                                             startPosition + MutableDataPosition))
            {
                // Bloc 4 : données cryptées
                using (
                    BinaryBlock cryptedData = new CryptedBinaryBlock(mutableData,
                                                                     this.CryptingKey))
                {
                    // Bloc 5 : licence interne mutable
                    using (
                        BinaryBlock mutableInternalLicenceInformation =
                            new BinaryBlock(cryptedData,
                                            BinaryBlockKind.MutableInternalLicenceInformation))
                    {
                        mutableInternalLicenceInformation.Write(internalLicence.LockingDate);
                    }
                }
            }
        }

        internal void Write(InternalLicenceBase internalLicence)
        {
            // Start of this licence in the stream; both block offsets below are relative to it, so
            // a licence can follow other data.
            long startPosition = LicenceStream.Position;

            // Bloc 1 : entête
            using (BinaryBlock header = new BinaryBlock(this, BinaryBlockKind.Header))
            {
                header.Write(internalLicence.VersionNumber);
                // Two Int32.MaxValue values follow the version; the reader keeps only the version.
                header.Write(Int32.MaxValue);
                header.Write(Int32.MaxValue);
            }

            // Bloc 2 : données immuables
            using (BinaryBlock immutableData = new BinaryBlock(this, BinaryBlockKind.ImmutableData,
                                                               startPosition + ImmutableDataPosition))
            {
                // Bloc 4 : données cryptées
                using (BinaryBlock cryptedData = new CryptedBinaryBlock(immutableData, this.CryptingKey))
                {
                    // Bloc 5 : données signées
                    using (
                        BinaryBlock signedData = new SignedBinaryBlock(cryptedData, this.SigningPrivateKey))
                    {
                        // Bloc 6 : licence interne immuable
                        using (
                            BinaryBlock immutableInternalLicenceInformation =
                                new BinaryBlock(signedData,
                                                BinaryBlockKind.ImmutableInternalLicenceInformation))
                        {
                            // The order of these four writes must match the dequeue order in
                            // InternalLicenceReader.HandledBlock.
                            immutableInternalLicenceInformation.Write(internalLicence.MachineId.ToByteArray());
                            immutableInternalLicenceInformation.Write(internalLicence.ExpirationDate);
                            immutableInternalLicenceInformation.Write(internalLicence.CreationDate);
                            immutableInternalLicenceInformation.Write(internalLicence.WarningDelayInDay);
                        }
                    }
                }
            }

            // CryptingKey must be set for both parts; SigningPrivateKey is used only for the
            // immutable part above.
            WriteMutableData(internalLicence, startPosition);
        }
    }
}
