/*
 * File info for a file that is present, so Exists is true, with attributes, length, creation time
 * and last write time.
 */
using System;
using System.IO;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    [Serializable]
    public class InfoFileNormal : InfoFile
    {
        public override bool Exists => true;
        public FileAttributes Attributes { get; set; }
        public long Length { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastWriteTime { get; set; }
    }
}
