/*
 * Parses a tagged binary format into callbacks instead of objects. Each entry opens with an Int32
 * kind. Kinds below 257 are simple values, read and passed to the value handler. Kinds from 257 up
 * are blocks with an Int32 size, reported by the opening and closing block handlers around their
 * contents. Signed payloads are verified with the signing keys and encrypted payloads are
 * decrypted with the crypting keys, then each is parsed by a nested reader that gets copies of
 * both key lists and the same handlers. Both key lists must be filled before Parse; bad lengths
 * and failed checks throw.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.IO;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal class BinaryBlockReader : Lanlavik.DisposableBase
    {
        #region

        private readonly Stream _internalStream;

        private BinaryReader _internalReader;

        private System.Collections.ObjectModel.Collection<KeyEntry> _signingPublicKeys = new System.Collections.ObjectModel.Collection<KeyEntry>();

        /// <summary>
        /// Setting this copies the entries into the existing collection rather than replacing it,
        /// so each nested reader holds its own list.
        /// </summary>
        internal System.Collections.ObjectModel.Collection<KeyEntry> SigningPublicKeys
        {
            get
            {
                return _signingPublicKeys;
            }
            set
            {
                _signingPublicKeys.Clear();
                foreach (KeyEntry key in value)
                {
                    _signingPublicKeys.Add(key);
                }
            }
        }

        private System.Collections.ObjectModel.Collection<KeyEntry> _cryptingKeys = new System.Collections.ObjectModel.Collection<KeyEntry>();

        internal System.Collections.ObjectModel.Collection<KeyEntry> CryptingKeys
        {
            get
            {
                return _cryptingKeys;
            }
            set
            {
                _cryptingKeys.Clear();
                foreach (KeyEntry key in value)
                {
                    _cryptingKeys.Add(key);
                }
            }
        }

        #endregion


        #region Constructors

        internal BinaryBlockReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            _internalStream = stream;
            _internalReader = new BinaryReader(_internalStream);
        }

        #endregion


        /// <summary>
        /// Stops when fewer than four bytes remain before the end position, which is absolute in
        /// the stream: with an end of 100, position 96 still reads a kind, while position 97
        /// returns false with Undefined.
        /// </summary>
        protected virtual bool ReadBlock(out BinaryBlockKind kind, long length)
        {
            if (_internalReader.BaseStream.Position > length - 4)
            {
                kind = BinaryBlockKind.Undefined;
                return false;
            }

            kind = (BinaryBlockKind)_internalReader.ReadInt32();
            return true;
        }

        internal void Parse(BlockHandler blockHandling, BlockHandler blockHandled, ValueHandler valueHandler)
        {
            Parse(blockHandling, blockHandled, valueHandler, _internalReader.BaseStream.Length);
        }

        /// <summary>
        /// Loops until ReadBlock reports the end. Plain blocks recurse over the same stream with a
        /// narrower end, while signed and encrypted payloads are parsed by separate readers over
        /// their own buffers.
        /// </summary>
        private void Parse(BlockHandler blockHandling, BlockHandler blockHandled, ValueHandler valueHandler, long endPosition)
        {
            BinaryBlockKind currentKind;

            while (ReadBlock(out currentKind, endPosition))
            {
                if ((int)currentKind >= 257)
                {
                    int size = _internalReader.ReadInt32();
                    if (size > 0)
                    {
                        // The opening handler fires before the contents are read, so every
                        // callback from inner entries falls between it and the matching closing
                        // call.
                        blockHandling(currentKind, size);

                        switch (currentKind)
                        {
                            case BinaryBlockKind.SignedData:
                                ParseSignedData(blockHandling, blockHandled, valueHandler, size);
                                break;
                            case BinaryBlockKind.CryptedData:
                                // This branch ignores the block size and reads its own IV and data
                                // lengths.
                                ParseCryptedData(blockHandling, blockHandled, valueHandler);
                                break;
                            default:
                                // The size counts the bytes after the size field, so with position
                                // 20 and size 30 the children are parsed up to position 50.
                                Parse(blockHandling, blockHandled, valueHandler, _internalReader.BaseStream.Position + size);
                                break;
                        }

                        blockHandled(currentKind, size);
                    }
                    else
                    {
                        // A zero or negative size still gives an opening and a closing call, but
                        // nothing is read.
                        blockHandling(currentKind, size);
                        blockHandled(currentKind, size);
                    }
                }
                else
                {
                    ParseSimpleTypes(valueHandler, currentKind);
                }
            }
        }

        /// <summary>
        /// Undefined reads no bytes and yields null, and a kind with no case here throws. The value
        /// goes to the handler before it is returned.
        /// </summary>
        private object ParseSimpleTypes(ValueHandler valueHandler, BinaryBlockKind kind)
        {
            object result;
            switch (kind)
            {
                case BinaryBlockKind.Undefined:
                    result = null;
                    break;
                case BinaryBlockKind.Bool:
                    result = _internalReader.ReadBoolean();
                    break;
                case BinaryBlockKind.Int32:
                    result = _internalReader.ReadInt32();
                    break;
                case BinaryBlockKind.String:
                    result = _internalReader.ReadString();
                    break;
                case BinaryBlockKind.ByteArray:
                    // The byte count is checked against the bytes left in the stream before
                    // anything is allocated.
                    int size = _internalReader.ReadInt32();
                    CheckLength(size);
                    result = _internalReader.ReadBytes((int)size);
                    break;
                case BinaryBlockKind.DateTime:
                    // A date is stored as Int64 ticks followed by an Int32 DateTimeKind.
                    result = new DateTime(_internalReader.ReadInt64(), (DateTimeKind)Enum.ToObject(typeof(DateTimeKind), _internalReader.ReadInt32()));
                    break;
                case BinaryBlockKind.NullableDateTime:
                    DateTime nullableDate = new DateTime(_internalReader.ReadInt64(), (DateTimeKind)Enum.ToObject(typeof(DateTimeKind), _internalReader.ReadInt32()));
                    // Nullable dates have no presence flag: zero ticks equal DateTime.MinValue
                    // whatever the stored kind, and that stands for null.
                    if (nullableDate == DateTime.MinValue)
                    {
                        result = null;
                    }
                    else
                    {
                        result = nullableDate;
                    }
                    break;
                case BinaryBlockKind.Double:
                    result = _internalReader.ReadDouble();
                    break;
                case BinaryBlockKind.Int64:
                    result = _internalReader.ReadInt64();
                    break;
                case BinaryBlockKind.Decimal:
                    result = _internalReader.ReadDecimal();
                    break;
                case BinaryBlockKind.NullableBool:
                    // Nullable values start with a presence flag, but the value slot is always
                    // present. When the flag is false the value is read and discarded to keep the
                    // stream aligned, so a null Int32 still takes 1 + 4 bytes.
                    if (_internalReader.ReadBoolean())
                    {
                        result = _internalReader.ReadBoolean();
                    }
                    else
                    {
                        _internalReader.ReadBoolean();

                        result = null;
                    }
                    break;
                case BinaryBlockKind.NullableInt32:
                    if (_internalReader.ReadBoolean())
                    {
                        result = _internalReader.ReadInt32();
                    }
                    else
                    {
                        _internalReader.ReadInt32();

                        result = null;
                    }
                    break;
                case BinaryBlockKind.NullableDouble:
                    if (_internalReader.ReadBoolean())
                    {
                        result = _internalReader.ReadDouble();
                    }
                    else
                    {
                        _internalReader.ReadDouble();
                        result = null;
                    }
                    break;
                case BinaryBlockKind.NullableInt64:
                    if (_internalReader.ReadBoolean())
                    {
                        result = _internalReader.ReadInt64();
                    }
                    else
                    {
                        _internalReader.ReadInt64();

                        result = null;
                    }
                    break;
                case BinaryBlockKind.NullableDecimal:
                    if (_internalReader.ReadBoolean())
                    {
                        result = _internalReader.ReadDecimal();
                    }
                    else
                    {
                        _internalReader.ReadDecimal();

                        result = null;
                    }
                    break;
                default:
                    throw new Exception("Unknown type");
            }

            valueHandler(kind, result);
            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private void ParseCryptedData(BlockHandler blockHandling, BlockHandler blockHandled, ValueHandler valueHandler)
        {
            // Layout: four uninterpreted bytes, Int32 IV length, IV, four more uninterpreted
            // bytes, Int32 ciphertext length, ciphertext.
            _internalReader.ReadBytes(4);

            int ivLength = _internalReader.ReadInt32();
            CheckLength(ivLength);
            byte[] iv = new byte[ivLength];
            _internalReader.BaseStream.Read(iv, 0, ivLength);

            _internalReader.ReadBytes(4);
            int dataLength = _internalReader.ReadInt32();
            CheckLength(dataLength);
            byte[] cryptedData = new byte[dataLength];

            _internalReader.BaseStream.Read(cryptedData, 0, dataLength);

            byte[] data = null;

            // Keys are tried in collection order. The first one whose decryption throws no
            // CryptographicException is used, and other exception types propagate.
            foreach (KeyEntry entry in CryptingKeys)
            {
                try
                {
                    data = CryptLicence.UnCrypt(cryptedData, entry.GetKey(), iv);

                    break;
                }
                catch (CryptographicException)
                {
                }
            }

            // An empty key list, or one where every key fails, leaves data null and rejects the
            // input.
            if (data == null)
            {
                throw new System.Exception("Licence invalide");
            }

            using (MemoryStream memoryStream = new MemoryStream(data))
            {
                // Inner signed or encrypted blocks are handled the same way, and their callbacks
                // nest inside this block's.
                using (BinaryBlockReader blockReader = new BinaryBlockReader(memoryStream))
                {
                    blockReader.SigningPublicKeys = SigningPublicKeys;
                    blockReader.CryptingKeys = CryptingKeys;

                    blockReader.Parse(blockHandling, blockHandled, valueHandler, memoryStream.Length);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private void ParseSignedData(BlockHandler blockHandling, BlockHandler blockHandled, ValueHandler valueHandler, int size)
        {
            // The size covers the payload, a four-byte field, an Int32 signature length and a
            // 64-byte signature, so the payload is size minus 72. A size of 200 gives 128 bytes,
            // and a size below 72 fails the second check.
            CheckLength(size);
            CheckLength(size - 64 - 4 - 4);
            byte[] data = new byte[size - 64 - 4 - 4];
            _internalReader.Read(data, 0, size - 64 - 4 - 4);

            _internalReader.ReadBytes(4);
            // The stored length is skipped; the signature is always the next 64 bytes.
            _internalReader.ReadInt32(); // signatureLength

            byte[] signature = new byte[64];
            _internalReader.Read(signature, 0, 64);

            // Only the payload is verified. A failure throws before any inner value is reported,
            // but after this block's opening handler has fired.
            if (!SignLicence.VerifyData(data, SigningPublicKeys, signature))
            {
                throw new System.Exception("Licence invalide");
            }

            using (MemoryStream memoryStream = new MemoryStream(data))
            {
                using (BinaryBlockReader blockReader = new BinaryBlockReader(memoryStream))
                {
                    blockReader.SigningPublicKeys = SigningPublicKeys;
                    blockReader.CryptingKeys = CryptingKeys;

                    blockReader.Parse(blockHandling, blockHandled, valueHandler, memoryStream.Length);
                }
            }
        }

        /// <summary>
        /// Checks against the bytes left in the whole stream, not in the enclosing block: with
        /// length 50 and position 40, a length of 11 throws and 10 passes.
        /// </summary>
        private void CheckLength(long length)
        {
            if (length < 0 || length > _internalReader.BaseStream.Length - _internalReader.BaseStream.Position)
            {
                throw new System.Exception("Licence invalide");
            }
        }

    }
}
