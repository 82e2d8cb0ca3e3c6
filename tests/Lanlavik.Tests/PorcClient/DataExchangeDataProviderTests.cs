/*
 * Checks that the data exchange provider finds an imported file's format by trying the readers
 * named by the import formats the stub service lists. Each format carries a reader type's
 * assembly-qualified name. The test readers accept a stream whose first bytes match a fixed start.
 * The CSV file must be recognised even after another reader has read the start of the same stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.DataExchange;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The format of an imported file, found by trying the readers of the formats that match the import.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class DataExchangeDataProviderTests : IDisposable
    {
        public class DataExchangeService : IDataExchangeService
        {
            /// <summary>
            /// Two import formats, XML listed first and then CSV, each naming its reader by
            /// assembly-qualified type name.
            /// </summary>
            public BusinessResult<List<DataExchangeFormat>> LoadDataExchangeFormats()
            {
                return new BusinessResult<List<DataExchangeFormat>>
                {
                    Value = new List<DataExchangeFormat>
                    {
                        new DataExchangeFormat { Id = 1, Name = "XML", Import = true, DataKind = DataExchangeKind.Import, DataExchangeReaderName = typeof(XmlFileReader).AssemblyQualifiedName },
                        new DataExchangeFormat { Id = 2, Name = "CSV", Import = true, DataKind = DataExchangeKind.Import, DataExchangeReaderName = typeof(CsvFileReader).AssemblyQualifiedName },
                    },
                };
            }
        }

        /// <summary>A reader that knows its format by the file's first characters.</summary>
        public abstract class FirstCharactersReader : IDataExchangeReader
        {
            private readonly string _start;
            /// <summary>
            /// Set by Initialize, which has to run before Check.
            /// </summary>
            private Stream _stream;

            protected FirstCharactersReader(string start)
            {
                _start = start;
            }

            public string RepositoryEditorName
            {
                get { return null; }
            }

            public void Initialize(Stream stream)
            {
                _stream = stream;
            }

            /// <summary>
            /// Reads as many bytes as the expected start has, from wherever the stream now stands,
            /// and reports Import.Invalid when their ASCII text differs. A stream shorter than the
            /// start leaves zero bytes in the buffer, so it fails too.
            /// </summary>
            public BusinessResult Check()
            {
                var result = new BusinessResult();
                var read = new byte[_start.Length];
                _stream.Read(read, 0, read.Length);
                if (Encoding.ASCII.GetString(read) != _start)
                {
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Import.Invalid");
                }
                return result;
            }

            public void Dispose()
            {
            }
        }

        public sealed class XmlFileReader : FirstCharactersReader
        {
            public XmlFileReader() : base("<?xml") { }
        }

        public sealed class CsvFileReader : FirstCharactersReader
        {
            public CsvFileReader() : base("Numero;") { }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(DataExchangeService));

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void AFileIsKnownByTheSecondFormatsReaderAfterTheFirstOneReadItsStart()
        {
            // The file begins with the CSV reader's start. If the XML reader runs first, it reads
            // five bytes of it. Because Check reads from the current position, the CSV reader only
            // matches if each reader gets the file from its beginning.
            using (var file = new MemoryStream(Encoding.ASCII.GetBytes("Numero;Date\n1234;2026-03-02\n")))
            {
                BusinessResult<DataExchangeFormatIdentifyResult> identified = new Screen().InstanceFor(DataExchangeDataProvider.Description)
                    .IdentifyDataExchangeFormat(file, "FR", DataExchangeKind.Import);

                Assert.True(identified.IsSuccess);
                Assert.Equal("CSV", identified.Value.Format.Name);
            }
        }
    }
}
