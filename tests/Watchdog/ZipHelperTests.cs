/*
 * Zips real files in a fresh temporary directory and reads them back to compare bytes. The
 * directory is made in the constructor and deleted with everything in it in Dispose. Each test
 * passes a ZipRequest naming the directory, the input and the output base name, with an optional
 * password or segment size.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Brarenix.Musketeer.AxtraxWatchdog;
using Ionic.Zip;
using Xunit;

namespace Brarenix.Tests.Watchdog
{
    public class ZipHelperTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps each test instance's directory apart from other runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "wdzip-" + Guid.NewGuid().ToString("N"));

        public ZipHelperTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static byte[] ReadEntry(string zipPath, string entryName, string password)
        {
            using (var zip = ZipFile.Read(zipPath))
            using (var output = new MemoryStream())
            {
                var entry = zip[entryName];
                // A wrong password makes this throw BadPasswordException. A null password reads an
                // entry that was zipped without one.
                entry.ExtractWithPassword(output, password);
                return output.ToArray();
            }
        }

        [Fact]
        public void FileZipsWithItsPasswordAndReadsBack()
        {
            byte[] content = Encoding.UTF8.GetBytes(string.Join("\n", Enumerable.Repeat("backup row", 500)));
            File.WriteAllBytes(Path.Combine(dir, "db.bak"), content);

            string[] pieces = ZipHelper.ZipFile(new ZipRequest
            {
                Directory = dir,
                InputFileName = "db.bak",
                OutputFileName = "backup",
                Password = "secret"
            });

            string zipPath = Path.Combine(dir, "backup.zip");
            // With no segment size, the result is a single path: the output base name plus ".zip"
            // in the request's directory.
            Assert.Equal(new[] { zipPath }, pieces);
            Assert.Equal(content, ReadEntry(zipPath, "db.bak", "secret"));
            Assert.Throws<BadPasswordException>(() => ReadEntry(zipPath, "db.bak", "wrong"));
        }

        [Fact]
        public void SegmentSizeSplitsTheZipAndEveryPieceIsReturned()
        {
            // With a fixed seed the data stays the same between runs. Random bytes barely
            // compress, so 300 KiB plus zip headers is more than three 100 KiB segments, which
            // means at least four pieces.
            var random = new Random(7);
            byte[] content = new byte[300 * 1024];
            random.NextBytes(content);
            File.WriteAllBytes(Path.Combine(dir, "db.bak"), content);

            string[] pieces = ZipHelper.ZipFile(new ZipRequest
            {
                Directory = dir,
                InputFileName = "db.bak",
                OutputFileName = "backup",
                MaxOutputSegmentSize = 100 * 1024
            });

            Assert.Contains(Path.Combine(dir, "backup.zip"), pieces);
            Assert.Contains(Path.Combine(dir, "backup.z01"), pieces);
            Assert.True(pieces.Length >= 4);
            // Reading the ".zip" piece also pulls in the ".z01" and later segments from the same
            // directory.
            Assert.Equal(content, ReadEntry(Path.Combine(dir, "backup.zip"), "db.bak", null));
        }

        [Fact]
        public void BytesZipUnderTheInputNameAndNullDataIsRefused()
        {
            var request = new ZipRequest { Directory = dir, InputFileName = "report.csv", OutputFileName = "report", Password = "pw" };
            byte[] data = Encoding.UTF8.GetBytes("a;b;c\n1;2;3\n");

            // For the byte overload, null data returns false and leaves no zip behind.
            Assert.False(ZipHelper.ZipFile(request, null));
            Assert.False(File.Exists(Path.Combine(dir, "report.zip")));

            Assert.True(ZipHelper.ZipFile(request, data));
            // The entry inside the zip takes the request's input file name, even though no such
            // file exists on disk.
            Assert.Equal(data, ReadEntry(Path.Combine(dir, "report.zip"), "report.csv", "pw"));
        }
    }
}
