/*
 * Keeps a single value of T as JSON text in a named file inside the application folder. Read, Save
 * and Clear all pass through one lock per instance. Save creates the folder if needed and
 * overwrites the whole file. Read turns a missing file, or an I/O, JSON or access failure, into
 * default after logging it.
 */
using DortaRia.Common.MobileLogging;
using Newtonsoft.Json;

namespace DortaRia.Core.Utils
{
    /// <summary>Keeps one object as JSON in a file of the app folder; reading a missing or broken file gives default.</summary>
    public class JsonDataStore<T>
    {
        private readonly string _fileName;
        /// <summary>
        /// This lock covers only this instance, so two stores built on the same file name do not
        /// block each other.
        /// </summary>
        private readonly object _lock = new object();

        public JsonDataStore(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// The path is recomputed on every access from the current application folder.
        /// </summary>
        private string FilePath => Path.Combine(FvApplication.GetAppPath(), _fileName);

        public T Read()
        {
            lock (_lock)
            {
                try
                {
                    return File.Exists(FilePath) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath)) : default;
                }
                catch (Exception e) when (e is IOException || e is JsonException || e is UnauthorizedAccessException)
                {
                    // The error is logged and swallowed, so callers cannot tell a broken file from
                    // a missing one.
                    Log.Error(e, "JsonDataStore.Read " + _fileName);
                    return default;
                }
            }
        }

        public void Save(T value)
        {
            lock (_lock)
            {
                // Unlike Read, Save lets I/O and serialization exceptions reach the caller.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(value));
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                // Clearing a file that does not exist does nothing.
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
            }
        }
    }
}
