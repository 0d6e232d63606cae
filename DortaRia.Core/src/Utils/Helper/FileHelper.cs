using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.Utils.Helper
{
    public static class FileHelper
    {
        /// <summary>Copies in blocks, moving the progress bar along; an existing target is replaced.</summary>
        public static void Copy(string source, string target, IProgressBar progressBar)
        {
            const int blockSize = 64 * 1024;
            using (var input = File.OpenRead(source))
            using (var output = File.Create(target))
            {
                if (progressBar != null)
                {
                    progressBar.Minimum = 0;
                    progressBar.Maximum = (int)Math.Max(1, (input.Length + blockSize - 1) / blockSize);
                    progressBar.Value = 0;
                }
                var buffer = new byte[blockSize];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    if (progressBar != null)
                        progressBar.Value++;
                }
            }
        }

        /// <summary>Moves the file, replacing one of the same name at the target.</summary>
        public static void MoveFile(string source, string target)
        {
            File.Move(source, target, true);
        }

        /// <summary>
        /// The transfer file name: device, session, version and export time in front of the name,
        /// e.g. 12_345_3_20240101120000_compress.zip.
        /// </summary>
        public static string InsertDateTimeToFileName(int deviceId, string fileName, int sessId, int version, DateTime date)
            => $"{deviceId}_{sessId}_{version}_{date:yyyyMMddHHmmss}_{fileName}";
    }
}
