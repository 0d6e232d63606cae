/*
 * Base file info with a name; Exists is false here and is overridden where it is true.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    [Serializable]
    public class InfoFile
    {
        public string Name { get; set; }
        public virtual bool Exists => false;
    }
}
