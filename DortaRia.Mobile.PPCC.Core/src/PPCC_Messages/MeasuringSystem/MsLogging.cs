/*
 * Command holding a logging action for a MSys ID; the parameterless constructor chains to the
 * other one with -1 as the ID.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public class MsLogging : IPpccCmd
    {
        public MsLoggingAction Action { get; set; }
        public int MSysId { get; set; }

        public MsLogging() : this(-1)
        {
        }

        public MsLogging(int mSysId)
        {
            MSysId = mSysId;
        }
    }
}
