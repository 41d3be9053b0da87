/*
 * Writes password-protected, best-compression zip archives into request.Directory, either from a
 * file there or from bytes in memory, with optional splitting into segments.
 */
using System;
using System.IO;
using Ionic.Zip;
using Ionic.Zlib;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    public class ZipRequest
    {
        public string Directory { get; set; }
        public string InputFileName { get; set; }
        public string OutputFileName { get; set; }
        public int MaxOutputSegmentSize { get; set; }
        public string Password { get; set; }
    }
    public static class ZipHelper
    {
        /// <summary>
        /// The file is added at the archive root, and exceptions propagate to the caller. The
        /// returned paths match OutputFileName + ".z*", which covers the .zip and any split
        /// segments such as .z01 and .z02.
        /// </summary>
        public static string[] ZipFile(ZipRequest request)
        {
            var inputFile = Path.Combine(request.Directory, request.InputFileName);
            var outputFileName = Path.Combine(request.Directory, request.OutputFileName + ".zip");

            using (var zipFile = new ZipFile())
            {
                zipFile.Password = request.Password;
                zipFile.CompressionLevel = CompressionLevel.BestCompression;
                zipFile.AddFile(inputFile, string.Empty);
                zipFile.MaxOutputSegmentSize = request.MaxOutputSegmentSize;
                zipFile.Save(outputFileName);
            }

            return Directory.GetFiles(request.Directory, request.OutputFileName + ".z*");
        }

        /// <summary>
        /// Uses the same archive settings as the file overload, but the entry is named
        /// InputFileName and filled from data. Null data or any exception yields false, and
        /// exceptions are logged.
        /// </summary>
        public static bool ZipFile(ZipRequest request, Byte[] data)
        {
            if (data == null) return false;
            
            try
            {
                var outputFileName = Path.Combine(request.Directory, request.OutputFileName + ".zip");
                using (var stream = new MemoryStream(data))
                {
                    // The ZipFile is disposed inside the MemoryStream's using block because Save
                    // reads the stream; closing the stream first would leave nothing to read.
                    using (var zipFile = new ZipFile())
                    {
                        zipFile.Password = request.Password;
                        zipFile.CompressionLevel = CompressionLevel.BestCompression;
                        zipFile.AddEntry(request.InputFileName, stream);
                        zipFile.MaxOutputSegmentSize = request.MaxOutputSegmentSize;
                        zipFile.Save(outputFileName);
                    }
                }
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
                return false;
            }

            return true;
        }
    }
}
