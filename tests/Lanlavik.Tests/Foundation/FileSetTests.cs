/*
 * Round-trips a file set through the writer and reader from FileSetHelper, and checks that
 * ExtractAll refuses an entry whose path leads out of the target folder. Each test works in its
 * own temporary folder, which the constructor makes and Dispose removes with all its contents.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Lanlavik.IO;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class FileSetTests : IDisposable
    {
        /// <summary>
        /// A GUID folder name keeps test runs apart from each other and from other temporary files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public FileSetTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void BackupFileSetKeepsItsFilesAndComment()
        {
            string source = Path.Combine(_folder, "data.bak");
            File.WriteAllText(source, "database backup");
            string fileSet = Path.Combine(_folder, "backup.zip");

            using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(fileSet, FileSetMode.Create, FileSetCompressionLevel.Maximum))
            {
                writer.AddFile("data.bak", source);
                writer.AddFileStream("info/description.xml", new MemoryStream(Encoding.UTF8.GetBytes("<backup/>")));
                // An empty stream must still become an entry; its extracted length of zero is
                // checked at the end.
                writer.AddFileStream("info/empty.txt", new MemoryStream());
                writer.Comment = "domain 1";
                writer.Save();
            }

            using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(fileSet))
            {
                // Names come back with a leading slash, in the order they were added, while
                // ContainsFile and GetFileStream are called with the bare names.
                Assert.Equal(new[] { "/data.bak", "/info/description.xml", "/info/empty.txt" }, reader.Files);
                Assert.Equal("domain 1", reader.Comment);
                Assert.True(reader.ContainsFile("info/description.xml"));
                var content = new MemoryStream();
                reader.GetFileStream("data.bak", content);
                Assert.Equal("database backup", Encoding.UTF8.GetString(content.ToArray()));

                string target = Path.Combine(_folder, "restore");
                reader.ExtractAll(target);
                Assert.Equal("<backup/>", File.ReadAllText(Path.Combine(target, "info", "description.xml")));
                // A length of zero shows that the empty entry is extracted as a file rather than
                // skipped.
                Assert.Equal(0, new FileInfo(Path.Combine(target, "info", "empty.txt")).Length);
            }
        }

        [Fact]
        public void ExtractAllRefusesAnEntryOutsideTheTarget()
        {
            string fileSet = Path.Combine(_folder, "crafted.zip");
            // The archive is built with System.IO.Compression directly so that the entry name can
            // climb one level above the folder it is extracted into.
            using (var archive = ZipFile.Open(fileSet, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("../escaped.txt").Open()))
            {
                writer.Write("x");
            }

            using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(fileSet))
            {
                Assert.Throws<IOException>(() => reader.ExtractAll(Path.Combine(_folder, "restore")));
            }
            // The entry would land in _folder itself, the parent of restore. Its absence shows
            // that nothing was written before the exception.
            Assert.False(File.Exists(Path.Combine(_folder, "escaped.txt")));
        }
    }
}
