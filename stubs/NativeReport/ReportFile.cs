// Part of the stand-in for the native report engine NativeReport.dll: the report file (.ifm, the Delphi binary
// component stream that starts with "TPF0"). Reads its unique fields and its iterations with their iterated
// fields as the reporting data side reads them (ReportDataDescriptionLoader): an iteration (TRGIteration) is
// known by its component name and named by its IterationName (or IterationAlias); a field is named by its
// ApplicationName (or its component name), an iterated field (TRGIterateField) belongs to the iteration its
// Iteration property names; an iteration inside another (in the component tree) is iterated within it. Writes
// the report file of a tabular (grid) report from the description that the managed side sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NativeReport
{
    internal sealed class ReportField
    {
        public string Name;
        /// <summary>The engine's data type number (1 text, 2 number, 3 date, 4 image, 6 list box).</summary>
        public int DataType;
        /// <summary>The engine's field kind number (10 constant: a unique field, 11 user data: an iterated field).</summary>
        public int Kind;
    }

    internal sealed class ReportIteration
    {
        public string DesignName;
        public string Name;
        public readonly List<ReportField> Fields = new List<ReportField>();
        public readonly List<ReportIteration> Iterations = new List<ReportIteration>();
    }

    internal sealed class ReportFile
    {
        private const int ConstantKind = 10;
        private const int UserDataKind = 11;

        public readonly List<ReportField> UniqueFields = new List<ReportField>();
        public readonly List<ReportIteration> Iterations = new List<ReportIteration>();

        private readonly Dictionary<string, ReportIteration> _iterationsByDesignName = new Dictionary<string, ReportIteration>();
        private readonly List<KeyValuePair<string, ReportField>> _iteratedFields = new List<KeyValuePair<string, ReportField>>();
        private BinaryReader _reader;

        public static ReportFile Read(string path)
        {
            var reportFile = new ReportFile();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return reportFile;
            using (var reader = new BinaryReader(File.OpenRead(path), Encoding.Default))
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "TPF0")
                    return reportFile;
                reportFile._reader = reader;
                reportFile.ReadComponent(null);
            }
            foreach (KeyValuePair<string, ReportField> iteratedField in reportFile._iteratedFields)
            {
                ReportIteration iteration;
                if (iteratedField.Key != null && reportFile._iterationsByDesignName.TryGetValue(iteratedField.Key, out iteration))
                    iteration.Fields.Add(iteratedField.Value);
            }
            return reportFile;
        }

        private void ReadComponent(ReportIteration parentIteration)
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
            var properties = new Dictionary<string, string>();
            for (string propertyName = ReadShortString(); propertyName.Length > 0; propertyName = ReadShortString())
                properties[propertyName] = ReadValue(_reader.ReadByte());

            ReportIteration childrenIteration = parentIteration;
            if (className == "TRGIteration")
            {
                childrenIteration = new ReportIteration { DesignName = name, Name = Value(properties, "IterationName") ?? Value(properties, "IterationAlias") ?? name };
                (parentIteration != null ? parentIteration.Iterations : Iterations).Add(childrenIteration);
                _iterationsByDesignName[name] = childrenIteration;
            }
            else if (className == "TRGUniqueField")
            {
                UniqueFields.Add(Field(name, properties, ConstantKind));
            }
            else if (className == "TRGIterateField")
            {
                _iteratedFields.Add(new KeyValuePair<string, ReportField>(Value(properties, "Iteration"), Field(name, properties, UserDataKind)));
            }

            while (PeekByte() > 0)
                ReadComponent(childrenIteration);
            _reader.ReadByte();
        }

        private int PeekByte()
        {
            int next = _reader.BaseStream.ReadByte();
            if (next >= 0)
                _reader.BaseStream.Seek(-1, SeekOrigin.Current);
            return next;
        }

        private static ReportField Field(string name, Dictionary<string, string> properties, int kind)
        {
            return new ReportField { Name = Value(properties, "ApplicationName") ?? name, DataType = DataTypeOf(Value(properties, "DataType")), Kind = kind };
        }

        /// <summary>
        /// The engine's data type number of a field's DataType (rgdt...); a field of no known type is asked as text.
        /// </summary>
        private static int DataTypeOf(string dataType)
        {
            switch (dataType)
            {
                case "rgdtNumeric":
                case "rgdtCurrency":
                    return 2;
                case "rgdtDateTime":
                    return 3;
                case "rgdtImage":
                    return 4;
                case "rgdtListBox":
                    return 6;
                default:
                    return 1;
            }
        }

        private static string Value(Dictionary<string, string> properties, string name)
        {
            string value;
            return properties.TryGetValue(name, out value) && !string.IsNullOrEmpty(value) ? value : null;
        }

        private string ReadShortString()
        {
            return Encoding.Default.GetString(_reader.ReadBytes(_reader.ReadByte()));
        }

        /// <summary>
        /// Reads one property value of the given type (Delphi's TValueType): the text of a string or identifier,
        /// null for any other value, which is skipped.
        /// </summary>
        private string ReadValue(byte valueType)
        {
            switch (valueType)
            {
                case 6: case 7: return ReadShortString();
                case 12: return Encoding.Default.GetString(_reader.ReadBytes(_reader.ReadInt32()));
                case 18: return Encoding.Unicode.GetString(_reader.ReadBytes(_reader.ReadInt32() * 2));
                case 20: return Encoding.UTF8.GetString(_reader.ReadBytes(_reader.ReadInt32()));
                default: SkipValue(valueType); return null;
            }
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

        /// <summary>
        /// Writes, beside the temporary files, the report file of a tabular report from its description (the
        /// TabularReportDescription that the managed side serializes): a body structure holding one iteration, one
        /// iterated field per column, named by the column's property name (the data column that the managed side
        /// fills). The grid's data holds every column as text but its pictures. Returns the file's path.
        /// </summary>
        public static string WriteTabular(string descriptionPath)
        {
            XElement description = XDocument.Load(descriptionPath).Root;
            List<XElement> columns = description.Elements("Columns").Elements("TabularColumnReportDescription").ToList();
            int width = columns.Sum(column => (int?)column.Element("Width") ?? 0);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ifm");
            using (var writer = new BinaryWriter(File.Create(path), Encoding.Default))
            {
                Action<string> shortString = text => { byte[] bytes = Encoding.Default.GetBytes(text); writer.Write((byte)bytes.Length); writer.Write(bytes); };
                Action<string, byte, string> textProperty = (name, valueType, value) => { shortString(name); writer.Write(valueType); shortString(value); };
                Action<string, int> integerProperty = (name, value) => { shortString(name); writer.Write((byte)4); writer.Write(value); };
                Action<string, string> component = (className, name) => { shortString(className); shortString(name); };
                Action end = () => writer.Write((byte)0);

                writer.Write(Encoding.ASCII.GetBytes("TPF0"));
                component("TForm", "TabularReport"); end();
                component("TRGStructure", "Body");
                textProperty("ParentReport", 6, "Report"); integerProperty("Left", 0); integerProperty("Top", 0); integerProperty("Width", width); integerProperty("Height", 0); end();
                component("TRGIteration", "Rows"); textProperty("IterationName", 6, "Rows"); end(); end();
                end();
                component("TRGReport", "Report"); textProperty("Body", 7, "Body"); end(); end();
                for (int index = 0; index < columns.Count; index++)
                {
                    string dataType = (string)columns[index].Element("DataType");
                    component("TRGIterateField", "Column" + (index + 1));
                    textProperty("ApplicationName", 6, (string)columns[index].Element("PropertyName") ?? string.Empty);
                    textProperty("Iteration", 6, "Rows");
                    textProperty("DataType", 7, dataType == "Image" || dataType == "Picture" ? "rgdtImage" : "rgdtAlphanumeric");
                    end(); end();
                }
                end();
            }
            return path;
        }
    }
}
