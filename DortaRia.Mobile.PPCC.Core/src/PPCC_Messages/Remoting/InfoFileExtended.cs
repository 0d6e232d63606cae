/*
 * Normal file info with four version number parts added; Exists stays true.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    [Serializable]
    public class InfoFileExtended : InfoFileNormal
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
    }
}
