using System;
using System.Data;
using System.IO;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Common.DB
{
    /// <summary>
    /// A data package from the server unpacked into a folder: its tables as a DataSet (XML with
    /// schema), the folder removed when done.
    /// </summary>
    public class ImportPackage
    {
        public ImportPackage(string folder, string dataFileName)
        {
            Folder = folder;
            DataFileName = dataFileName;
        }

        public string Folder { get; }
        public string DataFileName { get; }

        public DataSet ReadDS()
        {
            var data = new DataSet();
            data.ReadXml(Path.Combine(Folder, DataFileName), XmlReadMode.ReadSchema);
            return data;
        }

        public void Cleanup()
        {
            try
            {
                if (Directory.Exists(Folder))
                    Directory.Delete(Folder, true);
            }
            catch (IOException e)
            {
                Log.Error(e);
            }
        }
    }
}
