// Part of the stand-in for the native report engine NativeReport.dll: reads a report file (.ifm, the Delphi
// binary component stream that starts with "TPF0") for the names of its unique fields and of its iterations
// with their iterated fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NativeReport
{
    internal sealed class ReportFile
    {
        public readonly List<string> UniqueFields = new List<string>();
        public readonly List<KeyValuePair<string, List<string>>> Iterations = new List<KeyValuePair<string, List<string>>>();

        private BinaryReader _reader;

        public static ReportFile Read(string path)
        {
            var reportFile = new ReportFile();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return reportFile;
            using (var reader = new BinaryReader(File.OpenRead(path), Encoding.Default))
            {
                if (new string(reader.ReadChars(4)) != "TPF0")
                    return reportFile;
                reportFile._reader = reader;
                reportFile.ReadComponent(null);
            }
            return reportFile;
        }

        private void ReadComponent(List<string> iterationFields)
        {
            byte prefix = _reader.ReadByte();
            string className;
            if ((prefix & 0xF0) == 0xF0)
            {
                if ((prefix & 0x02) != 0)
                    SkipValue(_reader.ReadByte());
                className = ReadShortString();
            }
            else
            {
                className = Encoding.Default.GetString(_reader.ReadBytes(prefix));
            }
            string name = ReadShortString();
            while (ReadShortString().Length > 0)
                SkipValue(_reader.ReadByte());

            List<string> childFields = iterationFields;
            if (className == "TRGIteration")
            {
                childFields = new List<string>();
                Iterations.Add(new KeyValuePair<string, List<string>>(name, childFields));
            }
            else if (className == "TRGUniqueField")
            {
                UniqueFields.Add(name);
            }
            else if (className == "TRGIterateField" && iterationFields != null)
            {
                iterationFields.Add(name);
            }

            while (_reader.PeekChar() != 0)
                ReadComponent(childFields);
            _reader.ReadByte();
        }

        private string ReadShortString()
        {
            return Encoding.Default.GetString(_reader.ReadBytes(_reader.ReadByte()));
        }

        /// <summary>
        /// Skips one property value of the given type (Delphi's TValueType).
        /// </summary>
        private void SkipValue(byte valueType)
        {
            switch (valueType)
            {
                case 0: case 8: case 9: case 13: break;
                case 1:
                    for (byte item = _reader.ReadByte(); item != 0; item = _reader.ReadByte())
                        SkipValue(item);
                    break;
                case 2: _reader.ReadByte(); break;
                case 3: _reader.ReadInt16(); break;
                case 4: case 15: _reader.ReadInt32(); break;
                case 5: _reader.ReadBytes(10); break;
                case 6: case 7: ReadShortString(); break;
                case 10: case 12: case 20: _reader.ReadBytes(_reader.ReadInt32()); break;
                case 11: while (ReadShortString().Length > 0) { } break;
                case 14:
                    for (byte item = _reader.ReadByte(); item != 0; item = _reader.ReadByte())
                    {
                        if (item == 2 || item == 3 || item == 4)
                        {
                            SkipValue(item);
                            _reader.ReadByte();
                        }
                        while (ReadShortString().Length > 0)
                            SkipValue(_reader.ReadByte());
                    }
                    break;
                case 16: case 17: case 19: case 21: _reader.ReadBytes(8); break;
                case 18: _reader.ReadBytes(_reader.ReadInt32() * 2); break;
                default: throw new InvalidDataException("Unknown value type " + valueType + " in the report file.");
            }
        }
    }
}
