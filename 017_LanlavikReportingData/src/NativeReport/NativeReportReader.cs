/*
 * Reads a binary component stream in order: a four-character signature, then nested components.
 * Each component is a length-prefixed type name and name, followed by name/value property pairs,
 * and zero bytes close property lists and children. ReadNextComponent drives the walk: it uses
 * ReadLV and ReadTLV to decode names and tagged values and HasNextProperty to peek at each
 * property, and it exposes the result through Component and ComponentValueProperties. Containers
 * works as a stack of open components, pushed as each one is read and popped on each extra zero
 * tag, which is how parent names are found. Filter handlers run after a component's type and name
 * are known but before its properties, so their exclusions apply to that component only. All reads
 * share one seekable stream position, and several helpers peek by saving the position and seeking
 * back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;


namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// Forward-only reader. Each ReadNextComponent call advances BaseStream and replaces Component
    /// and ComponentValueProperties, so values from the previous component must be copied out
    /// before the next call.
    /// </summary>
    internal class NativeReportReader
    {
        /// <summary>
        /// Signature d'un fichier ifm
        /// </summary>
        internal const string SignatureOfIfm = "TPF0";
        public const string PropertyParentName = "@parent";
        /// <summary>
        /// Backing delegate for the Filter event; ReadNextComponent invokes it directly when it is
        /// not null.
        /// </summary>
        private EventHandler<NativeReportComponentFilterEventArgs> _filterHandlers;


        #region Properties

        public Stream BaseStream { get; private set; }

        /// <summary>
        /// True while any unread byte remains; it does not check that those bytes form a component.
        /// </summary>
        public bool HasNextComponent
        {
            get { return BaseStream != null && BaseStream.Position < BaseStream.Length; }
        }

        /// <summary>
        /// Allows us to read the longueur of various nature fields
        /// </summary>
        internal static int[] LengthPropertyType = new int[] {              // TValueType
                                                                /*  0 */ 0           ,	// Null
                                                                /*  1 */ 1           ,	// List
                                                                /*  2 */ 1           ,	// Int8
                                                                /*  3 */ 2           ,	// Int16
                                                                /*  4 */ 4           ,	// Int32
                                                                /*  5 */ 10          ,	// Extended
                                                                /*  6 */ 1           ,	// String (variable length)
                                                                /*  7 */ 1           ,	// Ident (variable length)
                                                                /*  8 */ 1           ,	// False
                                                                /*  9 */ 1           ,	// True
                                                                /*  A */ 4           ,	// Binary (variable length)
                                                                /*  B */ 1           ,	// Set
                                                                /*  C */ 4           ,	// LString (variable length)
                                                                /*  D */ 0           ,	// Nil
                                                                /*  E */ 1           ,	// Collection
                                                                /*  F */ 4           ,	// Single
                                                                /* 10 */ 8           ,	// Currency
                                                                /* 11 */ 8           ,	// Date
                                                                /* 12 */ 4           ,	// WString (variable length)
                                                                /* 13 */ 8           ,	// Int64
                                                                /* 14 */ 4          	// Utf8String (variable length)
        };

        /// <summary>
        /// Stack of open components: ReadNextComponent pushes each component it reads and pops one
        /// for every zero end tag found before the next component.
        /// </summary>
        internal List<NativeReportComponent> Containers { get; set; }

        /// <summary>
        /// Returns 0 when Containers has been set to null instead of throwing.
        /// </summary>
        internal int ContainerCount
        {
            get
            {
                if (this.Containers != null)
                    return this.Containers.Count;
                return 0;
            }
        }

        /// <summary>
        /// One instance is reused and reset by Initialize at the start of every ReadNextComponent
        /// call, so settings made by a handler apply only to the component just read;
        /// HasNextProperty consults it while skipping properties.
        /// </summary>
        private NativeReportComponentFilterEventArgs FilterEventArgs { get; set; }

        /// <summary>
        /// The component most recently read, which is also the top entry of Containers.
        /// </summary>
        public NativeReportComponent Component { get; private set; }

        /// <summary>
        /// Returns the entry just below the top of the stack: with Containers [Form1, Group1,
        /// Field1] it returns "Group1", and with one or no entries it returns an empty string.
        /// </summary>
        public string ParentComponentName
        {
            get
            {
                if (this.Containers.Count > 1)
                {
                    NativeReportComponent pc = Containers[Containers.Count - 2];
                    return pc.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Maps each property name of the current component to its decoded value; cleared at the
        /// start of every ReadNextComponent call.
        /// </summary>
        public Dictionary<string, ComponentValue> ComponentValueProperties { get; private set; }

        #endregion Properties


        #region Events management : register

        public event EventHandler<NativeReportComponentFilterEventArgs> Filter
        {
            add
            {
                EventHandler<NativeReportComponentFilterEventArgs> e = _filterHandlers;
                EventHandler<NativeReportComponentFilterEventArgs> x;
                // Lock-free update: combine with the delegate last seen, then publish with
                // CompareExchange only if the field still holds that delegate; otherwise retry
                // with the newer value.
                do
                {
                    x = e;
                    EventHandler<NativeReportComponentFilterEventArgs> y = (EventHandler<NativeReportComponentFilterEventArgs>) Delegate.Combine(x, value);
                    e = Interlocked.CompareExchange(ref _filterHandlers, y, x);
                } while (e != x);
            }
            remove
            {
                EventHandler<NativeReportComponentFilterEventArgs> e = _filterHandlers;
                EventHandler<NativeReportComponentFilterEventArgs> x;
                do
                {
                    x = e;
                    // Same compare-exchange retry as add, but removing the handler from the
                    // delegate last seen.
                    EventHandler<NativeReportComponentFilterEventArgs> y = (EventHandler<NativeReportComponentFilterEventArgs>) Delegate.Remove(x, value);
                    e = Interlocked.CompareExchange(ref _filterHandlers, y, x);
                } while (e != x);
            }
        }

        #endregion Events management : register


        /// <summary>
        /// The stream must be readable, seekable and non-empty because the helpers peek with
        /// Position, Length and Seek; it is rewound to 0 so the first ReadNextComponent call starts
        /// at the signature.
        /// </summary>
        public NativeReportReader(Stream stream)
        {
            // -- Vérifications du parametre --
            if (stream == null || stream.Length <= 0 || !stream.CanRead || !stream.CanSeek)
                throw new ArgumentException("stream is null or empty or can't read or can't seek.");

            // Positionnement au début du stream et initialisation de la liste des containers.
            stream.Position = 0;
            // The stream is kept but never closed or disposed here; the caller still owns it.
            BaseStream = stream;
            this.Containers = new List<NativeReportComponent>();
            FilterEventArgs = new NativeReportComponentFilterEventArgs();
            ComponentValueProperties = new Dictionary<string, ComponentValue>();
        }


        #region Private methods

        /// <summary>
        /// Reads exactly size bytes and widens each byte to one char; returns false with an empty
        /// value when size is below 1 or the stream ends early.
        /// </summary>
        private bool ReadFixLengthV(int size, out string value)
        {
            value = string.Empty;
            if (size < 1)
                return false;

            byte[] buffer = new byte[size];
            int bytesWrite = this.BaseStream.Read(buffer, 0, size);

            if (bytesWrite == size)
            {
                char[] chars = new char[size];
                buffer.CopyTo(chars, 0);
                value = new string(chars);
            }
            else{
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a one-byte length (0 to 255) and then that many bytes, widened byte-for-char. For
        /// example, 05 followed by five bytes gives size 5 and a five-char string.
        /// </summary>
        private bool ReadLV(out int size, out string value)
        {
            size = -1;
            value = string.Empty;

            byte[] bytes = new byte[2];
            int bytesWrite = BaseStream.Read(bytes, 0, 1);
            size = bytes[0];

            if (bytesWrite == 1)
            {
                // A zero length byte succeeds with an empty value; this is how the zero name byte
                // that ends a property list is read.
                if (size > 0)
                {
                    byte[] bytesV = new byte[size];
                    bytesWrite = BaseStream.Read(bytesV, 0, size);
                    
                    if (bytesWrite == size)
                    {
                        char[] chars = new char[size];
                        bytesV.CopyTo(chars, 0);
                        value = new string(chars);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    size = 0;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a type tag, then the fixed header whose size LengthPropertyType gives for that
        /// tag, then any payload the header describes. The size it reports is the header plus the
        /// payload. It returns false for an unknown tag or a short header read. When a
        /// variable-length payload cannot be read, it still returns true but leaves value null.
        /// </summary>
        private bool ReadTLV(out int size, out object value, out ValuePropertyType typeValue)
        {
            size = -1;
            typeValue = new ValuePropertyType();
            value = null;
            // List values recurse into ReadTLV and Collection values recurse through
            // ReadNextProperty, so deeply nested input raises InsufficientExecutionStackException
            // instead of overflowing the stack.
            RuntimeHelpers.EnsureSufficientExecutionStack();

            byte[] bytes = new byte[2];
            int bytesWrite = BaseStream.Read(bytes, 0, 1);

            // Tags at or beyond the table length (21 entries, 0x00 to 0x14) are rejected.
            if (bytesWrite == 1 && bytes[0] < LengthPropertyType.Length)
            {
                typeValue = (ValuePropertyType)bytes[0];
                size = LengthPropertyType[bytes[0]];
                // Null and Nil have a table size of 0; they skip decoding and return true with
                // size 0 and value null.
                if (size > 0)
                {
                    byte[] bytesV = new byte[size];
                    bytesWrite = BaseStream.Read(bytesV, 0, size);
                    
                    if (bytesWrite == size)
                    {
                        sbyte valInt8 = 0;
                        short valInt16 = 0;
                        int valInt32 = 0;
                        long valInt64 = 0;
                        float valSingle = 0;
                        double valDoubleExt = 0;

                        switch (typeValue)
                        {
                            case ValuePropertyType.Null:
                                break;
                            
                            case ValuePropertyType.Int8:
                                // The cast through sbyte sign-extends, so 0xFF becomes -1.
                                valInt8 = (sbyte)bytesV[0];
                                value = (int)valInt8;
                                break;

                            case ValuePropertyType.Int16:
                                // Little-endian: bytes 0x34 0x12 give 0x1234 = 4660, and FF FF
                                // gives 255 + (short)0xFF00 = -1.
                                valInt16 = bytesV[0];
                                valInt16 += (short)(bytesV[1] << 8);
                                value = (int)valInt16;
                                break;

                            case ValuePropertyType.Int32:
                                // Little-endian assembly; the shift of byte 3 by 24 lands in the
                                // sign bit, so 00 00 00 80 yields int.MinValue in unchecked
                                // arithmetic.
                                for (int i = 0; i < size; ++i)
                                {
                                    valInt32 += bytesV[i] << (8 * i);
                                }

                                value = valInt32;
                                break;

                            case ValuePropertyType.Currency:
                            case ValuePropertyType.Int64:
                                for (int i = 0; i < size; ++i)
                                {
                                    // Eight bytes assembled little-endian; Currency holds a scaled
                                    // integer with four implied decimals, so a raw 15000 becomes
                                    // 1.5.
                                    valInt64 += ((long)bytesV[i]) << (8 * i);
                                }

                                if ( typeValue == ValuePropertyType.Currency)
                                    value = (double)(valInt64) / 10000;
                                else
                                    value = valInt64;
                                break;

                            case ValuePropertyType.Single:
                                // Single, Date and Extended bytes are converted by I3EConverter;
                                // Date comes back as a double, not a DateTime.
                                valSingle = I3EConverter.I3ESingleFromBytes(bytesV);
                                value = (double)valSingle;
                                break;

                            case ValuePropertyType.Date:
                                valDoubleExt = I3EConverter.I3EDoubleFromBytes(bytesV);
                                value = (double)valDoubleExt;
                                break;

                            case ValuePropertyType.Extended:
                                valDoubleExt = I3EConverter.I3EExtendedFromBytes(bytesV);
                                value = valDoubleExt;
                                break;

                            case ValuePropertyType.False:
                                value = false;
                                // The table gives False and True a one-byte header, so that byte
                                // belongs to the next item; seeking back one byte hands it back to
                                // the next read.
                                BaseStream.Seek(-1, SeekOrigin.Current);
                                break;

                            case ValuePropertyType.True:
                                value = true;
                                BaseStream.Seek(-1, SeekOrigin.Current);
                                break;

                            case ValuePropertyType.String:
                            case ValuePropertyType.Ident:
                                // The header byte is the string length. For example, 04 followed
                                // by four bytes returns a string and size 1 + 4 = 5. The bytes are
                                // decoded with Encoding.Default.
                                byte[] chars = new byte[bytesV[0]];
                                bytesWrite = BaseStream.Read(chars, 0, bytesV[0]);
                                
                                if (bytesWrite != bytesV[0])
                                    break;

                                value = UnicodeEncoding.Default.GetString(chars);
                                size += bytesV[0];
                                break;

                            case ValuePropertyType.LString:
                            case ValuePropertyType.WString:
                            case ValuePropertyType.Utf8String:
                                // These three types build their payload length from the four
                                // header bytes.
                                int length = bytesV[0];
                                length += bytesV[1] << 8;
                                length += bytesV[2] << 16;
                                length += bytesV[3];
                                // WString holds two bytes per character, so a length of 3 reads 6
                                // bytes, decoded as UTF-16.
                                if (typeValue == ValuePropertyType.WString)
                                    length *= 2;
                                // A length larger than the bytes left in the stream leaves value
                                // null instead of allocating the array.
                                if (length < 0 || length > BaseStream.Length - BaseStream.Position)
                                    break;
                                byte[] stringBytes = new byte[length];
                                bytesWrite = BaseStream.Read(stringBytes, 0, length);
                                
                                if (bytesWrite != length)
                                    break;

                                if (typeValue == ValuePropertyType.Utf8String)
                                    value = UTF8Encoding.UTF8.GetString(stringBytes);
                                else if (typeValue == ValuePropertyType.WString)
                                    value = UnicodeEncoding.Unicode.GetString(stringBytes);
                                else
                                    value = UnicodeEncoding.Default.GetString(stringBytes);

                                size += length;
                                break;

                            case ValuePropertyType.Set:
                                // The header byte is the first element's name length, and a zero
                                // length byte ends the set. For example, 03 a b c 00 gives ["abc"]
                                // with size 1 + 1 + 3.
                                while (bytesWrite == LengthPropertyType[bytes[0]] && bytesV[0] != 0)
                                {
                                    chars = new byte[bytesV[0]];
                                    bytesWrite = BaseStream.Read(chars, 0, bytesV[0]);
                                    if (bytesWrite == bytesV[0])
                                    {
                                        char[] castChars = new char[bytesV[0]];
                                        chars.CopyTo(castChars, 0);
                                        if (value == null)
                                        {
                                            value = new List<string>();
                                            ((List<string>)value).Add(new string(castChars));
                                        }
                                        else
                                        {
                                            ((List<string>)value).Add(new string(castChars));
                                        }
                                        size += 1 + bytesV[0];
                                        bytesWrite = BaseStream.Read(bytesV, 0, LengthPropertyType[bytes[0]]);
                                    }
                                }
                                // An empty set yields the string "[]" rather than a list, so
                                // callers must handle both types.
                                if (value == null)
                                {
                                    value = "[]";
                                }
                                break;

                            case ValuePropertyType.Collection:
                                // The header byte is the first item's tag. Each item is a property
                                // list read through HasNextProperty, so the current filter also
                                // applies inside collection items. Value becomes a List<Object> of
                                // dictionaries, with null for an item that has no properties.
                                while (bytesV[0] != 0)
                                {
                                    Dictionary<string, ComponentValue> keyValue = null;
                                    string tmpName = string.Empty;
                                    ComponentValue tmpvalue = null;

                                    while (this.HasNextProperty())
                                    {
                                        if (this.ReadNextProperty(out tmpName, out tmpvalue))
                                        {
                                            if (keyValue == null)
                                            {
                                                keyValue = new Dictionary<string, ComponentValue> {{tmpName, tmpvalue}};
                                            }
                                            else
                                            {
                                                keyValue.Add(tmpName, tmpvalue);
                                            }
                                        }
                                    }
                                    // On recupere le tag pour sortir de la collection.
                                    bytesWrite = BaseStream.Read(bytesV, 0, 1);

                                    if(value == null)
                                    {
                                        value = new List<Object>();
                                        ((List<Object>)value).Add(keyValue);
                                    }
                                    else
                                    {
                                        ((List<Object>)value).Add(keyValue);
                                    }
                                    // Clearing the tag before reading the next one ends the loop
                                    // if that read hits the end of the stream, instead of reusing
                                    // the old tag.
                                    bytesV[0] = 0;
                                    bytesWrite = BaseStream.Read(bytesV, 0, LengthPropertyType[bytes[0]]);
                                }
                                break;

                            case ValuePropertyType.List:
                                int tmpSize = 0;
                                Object tmpValue = null;
                                ValuePropertyType tmpValueType = ValuePropertyType.Null;
                                // The one-byte List header was really the first element's type
                                // tag, so the stream is rewound for the recursive ReadTLV to read
                                // it. The loop stops at a Null tag, which reports size 0. An empty
                                // list leaves value null.
                                BaseStream.Seek(-1, SeekOrigin.Current);
                                while (ReadTLV(out tmpSize, out tmpValue, out tmpValueType)
                                        && tmpSize > 0)
                                {
                                    if (tmpValueType == ValuePropertyType.Null)
                                    {
                                        break; // Fin de la liste
                                    }
                                    else
                                    {
                                        // L'element est un enregistrement
                                        if (value == null)
                                        {
                                            value = new List<ComponentValue> {new ComponentValue {Value = tmpValue, ValueType = tmpValueType}};
                                        }
                                        else
                                        {
                                            ((List<ComponentValue>)value).Add(new ComponentValue { Value = tmpValue, ValueType = tmpValueType });
                                        }

                                        // Each element adds its tag byte and its own size to the
                                        // reported size.
                                        size += 1 + tmpSize;
                                    }
                                }
                                break;

                            case ValuePropertyType.Binary:
                                int lengthBin = bytesV[0];
                                lengthBin += bytesV[1] << 8;
                                lengthBin += bytesV[2] << 16;
                                lengthBin += bytesV[3];

                                // The same bounds check as for strings: a length beyond the
                                // remaining bytes leaves value null.
                                if (lengthBin < 0 || lengthBin > BaseStream.Length - BaseStream.Position)
                                    break;

                                byte[] bin = new byte[lengthBin];
                                bytesWrite = BaseStream.Read(bin, 0, lengthBin);
                                
                                if (bytesWrite != lengthBin)
                                    break;

                                value = bin;
                                size += lengthBin;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    size = 0;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Skips a one-byte-length string. Unlike ReadLV, it returns false when the length byte is
        /// zero (that byte is still consumed) or the stream has ended, so loops use it to detect
        /// the end of a property list.
        /// </summary>
        private bool SeekLV()
        {
            byte[] bytes = new byte[2];
            int bytesWrite = BaseStream.Read(bytes, 0, 1);
            
            if (bytesWrite == 1 && bytes[0] > 0)
            {
                BaseStream.Seek((int)bytes[0], SeekOrigin.Current);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Advances past one tagged value without decoding it, following the same header sizes as
        /// ReadTLV; used to skip filtered properties.
        /// </summary>
        private bool SeekTLV()
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            int size = -1;
            ValuePropertyType typeValue = ValuePropertyType.Null;

            byte[] bytes = new byte[2];
            int bytesWrite = BaseStream.Read(bytes, 0, 1);

            if (bytesWrite == 1 && bytes[0] < LengthPropertyType.Length)
            {
                typeValue = (ValuePropertyType)bytes[0];
                size = LengthPropertyType[bytes[0]];
                // Null and Nil have size 0 and fall through to return false. This is how skipping
                // a List stops once its Null terminator has been consumed, because the List branch
                // reads no header and recurses from the first element's tag.
                if (size > 0)
                {
                    byte[] bytesV = null;

                    if ((typeValue == ValuePropertyType.Int8)
                        || (typeValue == ValuePropertyType.Int16)
                        || (typeValue == ValuePropertyType.Int32)
                        || (typeValue == ValuePropertyType.Extended)
                        || (typeValue == ValuePropertyType.Single)
                        || (typeValue == ValuePropertyType.Currency)
                        || (typeValue == ValuePropertyType.Date)
                        || (typeValue == ValuePropertyType.Int64))
                    {
                        // Fixed-size types have no payload beyond the header, so skipping the
                        // header is enough.
                        BaseStream.Seek(size, SeekOrigin.Current);
                    }
                    else if ((typeValue == ValuePropertyType.String)
                        || (typeValue == ValuePropertyType.Ident))
                    {
                        bytesV = new byte[size];
                        bytesWrite = BaseStream.Read(bytesV, 0, size);
                        // The single header byte is the string length, which is skipped.
                        BaseStream.Seek((int)bytesV[0], SeekOrigin.Current);
                    }
                    else if ((typeValue == ValuePropertyType.Binary)
                        || (typeValue == ValuePropertyType.LString)
                        || (typeValue == ValuePropertyType.WString)
                        || (typeValue == ValuePropertyType.Utf8String))
                    {
                        bytesV = new byte[size];
                        bytesWrite = BaseStream.Read(bytesV, 0, size);
                        int length = bytesV[0];
                        length += bytesV[1] << 8;
                        length += bytesV[2] << 16;
                        length += bytesV[3];
                        // Skips the payload using the same four-byte length assembly as ReadTLV,
                        // without its bounds check.
                        BaseStream.Seek(length, SeekOrigin.Current);
                    }
                    else if (typeValue == ValuePropertyType.Set)
                    {
                        bytesV = new byte[size];
                        bytesWrite = BaseStream.Read(bytesV, 0, size);
                        // Skips each element name until a zero length byte, which is consumed.
                        while (bytesWrite == size && bytesV[0] != 0)
                        {
                            BaseStream.Seek((int)bytesV[0], SeekOrigin.Current);
                            bytesV[0] = 0;
                            bytesWrite = BaseStream.Read(bytesV, 0, size);
                        }
                    }
                    else if (typeValue == ValuePropertyType.Collection)
                    {
                        // Lecture d'un record
                        bytesV = new byte[size];
                        bytesWrite = BaseStream.Read(bytesV, 0, size);
                        while (bytesV[0] != 0)
                        {
                            // For each property.

                            // Get the name property.
                            int tmpSize = 1;        // 1 (sizeof of length)
                            // Reads the name-length byte, then skips x[0] bytes of name; a zero
                            // length is the item's end tag.
                            byte[] x = new byte[tmpSize];
                            bytesWrite = BaseStream.Read(x, 0, tmpSize);

                            BaseStream.Seek((int)x[0], SeekOrigin.Current);
                            // Each pass skips one value and then the next name. SeekLV returning
                            // false on a zero name length ends the item. x[0] is never updated, so
                            // it only stops an item that has no properties.
                            do
                            {
                            }
                            while (x[0] != 0 && this.SeekTLV() && this.SeekLV());
                            
                            // The end tag of the current iteration was consumed above; we need to
                            // read the tag for the next iteration.
                            bytesV[0] = 0;
                            bytesWrite = BaseStream.Read(bytesV, 0, size);
                        }
                    }
                    else if (typeValue == ValuePropertyType.List)
                    {
                        // Read until the end of the list.
                        // For each Element : 
                        // <Type test Value> + <Type>
                        do
                        {
                        } while (this.SeekTLV());
                    }

                    // Reached for every type with a nonzero header size, including False and True,
                    // which have no payload beyond the tag already consumed.
                    return true;
                }
            }

            return false;
        }

        private bool ReadSignature()
        {
            int longueur = 4;
            string signature = string.Empty;

            
            // A short stream or any other four characters fails; ReadNextComponent then throws.
            if (!ReadFixLengthV(longueur, out signature) || signature != SignatureOfIfm)
            {
                // ERROR INVALIDATE SIGNATURE
                return false;
            }

            return true;
        }

        /// <summary>
        /// Peeks one byte: a zero is consumed and reported as an end tag, and anything else, or the
        /// end of the stream, rewinds to where it started.
        /// </summary>
        private bool HasComponentReturnTag()
        {
            bool result = false;

            byte[] bytes = new byte[2];
            
            long currentPositionInStream = BaseStream.Position;
            
            try
            {
                int bytesWrite = BaseStream.Read(bytes, 0, 1);
                
                if (bytesWrite == 1)
                {
                    result = bytes[0] == 0;
                }
            }
            finally
            {
                // Restore position in stream if we found a return or if we have an error.
                if (!result && currentPositionInStream != BaseStream.Position)
                {
                    BaseStream.Seek(currentPositionInStream, SeekOrigin.Begin);
                }
            }

            return result;
        }

        /// <summary>
        /// Peeks whether an unfiltered property follows. On true, the finally block rewinds to the
        /// property name so ReadNextProperty reads the whole pair. Filtered pairs are skipped
        /// permanently by moving the saved position past them before the finally block runs.
        /// </summary>
        private bool HasNextProperty()
        {
            int size = 0;
            string propertyName = string.Empty;
            
            long currentPositionInStream = BaseStream.Position;
            
            try
            {
                if (ReadLV(out size, out propertyName))
                {
                    // A zero-length name ends the property list; the saved position is unchanged,
                    // so the zero stays for HasComponentReturnTag.
                    if (size < 1)
                        // No element
                        return false;

                    // The first SeekTLV skips the value of the name already read, then the loop
                    // skips name/value pairs until SeekLV meets the zero name.
                    if ( FilterEventArgs.CanRead == false)
                    {
                        SeekTLV();
                        currentPositionInStream = BaseStream.Position;
                        while (this.SeekLV() && this.SeekTLV())
                        {
                            currentPositionInStream = BaseStream.Position;
                        }
                        // Keeping the position after the last pair here stops the finally block
                        // from rewinding over the pairs just skipped, and leaves the end tag unread.
                        return false;
                    }
                    
                    // For example, with "Font" excluded, the Font pair is skipped and the
                    // recursive call answers for the property after it; each consecutive excluded
                    // property adds one level of recursion.
                    if (FilterEventArgs.PropertiesNameToExclude.Count > 0 && FilterEventArgs.PropertiesNameToExclude.IndexOf(propertyName) != -1)
                    {
                        bool hasMoreProperty = false;
                        if (SeekTLV())
                        {
                            currentPositionInStream = BaseStream.Position;
                            hasMoreProperty = HasNextProperty();
                            // When nothing follows, the recursive call has already rewound to just
                            // before the end tag; saving that position keeps the skipped pair
                            // consumed.
                            if (!hasMoreProperty)
                            {
                                currentPositionInStream = BaseStream.Position;
                            }
                        }
                        else
                        {
                            currentPositionInStream = BaseStream.Position;
                            hasMoreProperty = false;
                        }
                        return hasMoreProperty;
                    }
                    else if (FilterEventArgs.PropertiesValueTypeToExclude.Count > 0)
                    {
                        // Reads the value's type tag to test it against the excluded types; when
                        // the type is not excluded, the finally block rewinds to before the name.
                        byte[] bytes = new byte[2];
                        int bytesWrite = BaseStream.Read(bytes, 0, 1);
                        if (bytesWrite == 1)
                        {
                            if (bytes[0] < LengthPropertyType.Length && FilterEventArgs.PropertiesValueTypeToExclude.IndexOf((ValuePropertyType)bytes[0]) != -1)
                            {
                                bool hasMoreProperty = false;
                                if (SeekTLV())
                                {
                                    currentPositionInStream = BaseStream.Position;
                                    hasMoreProperty = HasNextProperty();
                                    if (!hasMoreProperty)
                                    {
                                        currentPositionInStream = BaseStream.Position;
                                    }
                                }
                                else
                                {
                                    currentPositionInStream = BaseStream.Position;
                                    hasMoreProperty = false;
                                }
                                return hasMoreProperty;
                            }
                        }
                        else
                            return false;
                    }
                }
                else
                    return false;
            }
            finally
            {
                // Rewinding to the saved position turns the method into a peek unless a branch
                // moved that position forward.
                if(currentPositionInStream != BaseStream.Position)
                {
                    BaseStream.Seek(currentPositionInStream, SeekOrigin.Begin);
                }
            }

            // A property is present and passes the filters, and the stream will be back at its
            // name.
            return true;
        }

        /// <summary>
        /// Reads one name and one tagged value into a ComponentValue; the do/while(false) body runs
        /// exactly once. It returns false on a failed read, and callers first check HasNextProperty
        /// so the zero end name is never read here.
        /// </summary>
        private bool ReadNextProperty(out string name, out ComponentValue componentValue)
        {
            name = string.Empty;
            componentValue = null;
            int size = 0;
            object value = string.Empty;
            int sizeValue = 0;
            ValuePropertyType valueType = new ValuePropertyType();

            do
            {
                bool r = ReadLV(out size, out name);
                if (r)
                {
                    //read the proprety value
                    if (!ReadTLV(out sizeValue, out value, out valueType))
                        return false;

                    componentValue = new ComponentValue { Value = value, ValueType = valueType };
                }
                else
                    return false;
            }while(false);
            
            return true;
            }

        #endregion Private methods


        #region Methods

        internal string GetParentContainer(string name)
        {
            // The lookup is IndexOf with a probe component, so matching depends on
            // NativeReportComponent's equality. It returns the name of the entry just below the
            // match, or an empty string when the match is at the bottom of the stack or there is
            // none.
            NativeReportComponent NRC = new NativeReportComponent(name, "Unknown");
            int index = Containers.IndexOf(NRC);
            if (index > 0)
            {
                NRC = Containers[index - 1];
                return NRC.Name;
            }
            else
            {
                return string.Empty;
            }
        }

        public object GetPropertyValue(string propertyName)
        {
            return GetPropertyValue(propertyName, null);
        }

        /// <summary>
        /// Returns defaultValue for a missing name. A null name makes ContainsKey throw
        /// ArgumentNullException, which is caught and also yields defaultValue. A stored value can
        /// itself be null when its payload could not be read.
        /// </summary>
        public object GetPropertyValue(string propertyName, object defaultValue)
        {
            try
            {
                if (ComponentValueProperties.ContainsKey(propertyName))
                {
                    return ComponentValueProperties[propertyName].Value;
                }
                else
                {
                    return defaultValue;
                }
            }
            catch (ArgumentNullException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Missing and null names both map to ValuePropertyType.Null.
        /// </summary>
        public ValuePropertyType GetPropertyValueType(string propertyName)
        {
            try
            {
                if (ComponentValueProperties.ContainsKey(propertyName))
                {
                    return ComponentValueProperties[propertyName].ValueType;
                }
                else
                {
                    return ValuePropertyType.Null;
                }
            }
            catch (ArgumentNullException)
            {
                return ValuePropertyType.Null;
            }
        }

        /// <summary>
        /// Advances to the next component. It checks the signature once, pops containers for end
        /// tags, reads the type and name, pushes the component, lets Filter handlers adjust the
        /// shared filter, then collects the properties that pass it. It returns false when the
        /// stream is exhausted.
        /// </summary>
        public bool ReadNextComponent()
        {
            bool result = false;
            // The filter and the property map are reset for every component, so one handler's
            // exclusions never carry over to the next component.
            FilterEventArgs.Initialize();
            ComponentValueProperties.Clear();

            bool isFirstComponentRead = false;
            // The constructor leaves the stream at 0, so only the first call sees a position below
            // 3 (the signature length minus one) and checks the signature.
            if (BaseStream.Position < NativeReportReader.SignatureOfIfm.Length - 1)
            {
                isFirstComponentRead = true;
                // -- 0. Lecture de la signature et de la version --
                if (!this.ReadSignature())
                    throw new ReportingDataException("Misreading of the signature.");
            }

            // -- 1. Recherche d'un tag 00 pour mettre à jour la liste des containers. --
            if (this.Containers.Count > 0)
            {
                // This first call consumes the zero left after the previous component's
                // properties, without popping anything. Each further zero closes one open
                // container. For example, after a leaf component, 00 00 00 ends its properties and
                // then pops two containers.
                HasComponentReturnTag();
                while (HasComponentReturnTag())
                {
                    // Stops popping when there are more end tags than open containers.
                    if (this.Containers.Count <= 0)
                        break;
                    this.Containers.RemoveAt(this.Containers.Count - 1);
                }
            }

            // -- 1. Lecture des infos du container --
            if (HasNextComponent)
            {
                int size = -1;              // taille du champ non identifié
                string type = string.Empty;           // type du container
                // The type and the name are each a one-byte-length string.
                ReadLV(out size, out type);       // erreur si size < 0
                if (size < 0)
                    throw new ReportingDataException("Misreading of the type of object.");

                string name = string.Empty;
                ReadLV(out size, out name);       // erreur si size < 0
                if (size < 0)
                    throw new ReportingDataException("Misreading of the name of object.");

                // The first component is always typed "TForm", whatever type was read, and an
                // empty name becomes "Tab1".
                if (isFirstComponentRead)
                {
                    type = "TForm";
                    if (string.IsNullOrEmpty(name))
                    {
                        name = "Tab1";
                    }
                }

                Component = new NativeReportComponent(name, type);
                this.Containers.Add(Component);

                // Handlers run synchronously on the shared args before any property is read, so
                // changes to CanRead and the exclusion lists take effect for this component's
                // properties.
                if (_filterHandlers != null)
                {
                    FilterEventArgs.ComponentTypeAsString = type;
                    FilterEventArgs.ComponentName = Component.Name;

                    _filterHandlers(this, FilterEventArgs);
                }

                result = true;

                string propertyName = string.Empty;
                ComponentValue componentValue = null;
                while (HasNextProperty())
                {
                    if (ReadNextProperty(out propertyName, out componentValue))
                    {
                        // A property name that appears twice in one component makes Dictionary.Add
                        // throw ArgumentException.
                        ComponentValueProperties.Add(propertyName, componentValue);
                    }
                }

                // With CanRead false, HasNextProperty has skipped every property. The component
                // stays in Containers as a parent, and the recursive call moves on to the next
                // component, returning false if there is none; consecutive skipped components
                // deepen the recursion.
                if (FilterEventArgs.CanRead == false)
                {
                    result = ReadNextComponent();
                }
            }

            return result;
        }

        #endregion Methods
    }

    /// <summary>
    /// A decoded value paired with its type tag. Value is an int for Int8, Int16 and Int32; a long
    /// for Int64; and a double for Currency, Single, Date and Extended. It is a bool or a string
    /// for those tags. A Set gives a List&lt;string&gt; or "[]", a Collection a List&lt;Object&gt;
    /// of dictionaries, a List a List&lt;ComponentValue&gt;, and Binary a byte[]. Null, Nil and
    /// unreadable payloads give null.
    /// </summary>
    public class ComponentValue
    {
        public ValuePropertyType ValueType { get; set; }

        public object Value { get; set; }
    }
}
