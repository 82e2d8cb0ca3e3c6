/*
 * Reads an internal licence from a stream by parsing nested binary blocks and copying each block's
 * decoded values into an InternalLicenceBase. The expected layout depends on the format version.
 * The constructor sets the structure for the caller's version, and the header block then sets it
 * again for the version actually stored. Values are dequeued in exactly the order
 * InternalLicenceWriter writes them, so the two classes must change together.
 */
using System;
using System.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence.InternalProtection
{
    internal class InternalLicenceReader : StructuredBinaryBlockReader
    {
        #region Fields

        private InternalLicenceBase _internalLicence;

        #endregion

        #region Constructors

        internal InternalLicenceReader(Stream stream, int versionNumber)
            : base(stream)
        {
            SetBlockStructure(versionNumber);
        }

        #endregion

        #region StructuredBinaryBlockReader Members

        /// <summary>
        /// Level gives the nesting depth. Immutable information sits inside signed data, inside
        /// encrypted data, inside the immutable block; mutable information sits inside encrypted
        /// data inside the mutable block. Only version 1 is known, and any other version throws.
        /// </summary>
        protected override BinaryBlockStructure[] GetBlockStructure(int version)
        {
            if (version == 1)
            {
                return new BinaryBlockStructure[]
                {
                    new BinaryBlockStructure { Level = 1, Kind = BinaryBlockKind.Header, Mandatory = true },
                    new BinaryBlockStructure { Level = 1, Kind = BinaryBlockKind.ImmutableData, Mandatory = true },
                    new BinaryBlockStructure { Level = 2, Kind = BinaryBlockKind.CryptedData, Mandatory = true },
                    new BinaryBlockStructure { Level = 3, Kind = BinaryBlockKind.SignedData, Mandatory = true },
                    new BinaryBlockStructure { Level = 4, Kind = BinaryBlockKind.ImmutableInternalLicenceInformation, Mandatory = true },
                    new BinaryBlockStructure { Level = 1, Kind = BinaryBlockKind.MutableData, Mandatory = true },
                    new BinaryBlockStructure { Level = 2, Kind = BinaryBlockKind.CryptedData, Mandatory = true },
                    new BinaryBlockStructure { Level = 3, Kind = BinaryBlockKind.MutableInternalLicenceInformation, Mandatory = true }
                };
            }

            throw new Exception("Internal licence version not supported");
        }

        internal override void HandledBlock(BinaryBlockKind kind, int size)
        {
            switch (kind)
            {
                case BinaryBlockKind.Header:
                    // The header holds the version followed by two Int32 values; only the version
                    // is used, and the rest is dropped by Values.Clear below.
                    _internalLicence.VersionNumber = (int)Values.Dequeue();
                    SetBlockStructure(_internalLicence.VersionNumber);
                    break;
                case BinaryBlockKind.ImmutableInternalLicenceInformation:
                    // Dequeued in write order: Guid bytes, expiration date, creation date, warning
                    // delay. Any other order would fail on the casts or swap the two dates.
                    _internalLicence.MachineId = new Guid((byte[])Values.Dequeue());
                    _internalLicence.ExpirationDate = (DateTime)Values.Dequeue();
                    _internalLicence.CreationDate = (DateTime)Values.Dequeue();
                    _internalLicence.WarningDelayInDay = (int)Values.Dequeue();
                    break;
                case BinaryBlockKind.MutableInternalLicenceInformation:
                    _internalLicence.LockingDate = (DateTime?)Values.Dequeue();
                    break;
                default:
                    break;
            }

            // Clears whatever this block left, so no value carries over into the next block.
            Values.Clear();
            base.HandledBlock(kind, size);
        }

        /// <summary>
        /// Fills a new licence; the overload below fills an existing one and is the one
        /// LoadFromStream uses.
        /// </summary>
        internal InternalLicenceBase Read()
        {
            _internalLicence = new InternalLicenceBase();
            Parse();

            return _internalLicence;
        }

        internal void Read(InternalLicenceBase internalLicence)
        {
            _internalLicence = internalLicence;
            Parse();
        }

        #endregion
    }
}
