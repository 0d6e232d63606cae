/*
 * Wraps a free-text trace message as an event, with a subclass that also carries a thrown
 * exception.
 */
using System;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events
{
    /// <summary>
    /// Same as simply string
    /// </summary>
    [Serializable]
    public class TraceInfo : PPCCEvent
    {
        public string Message { get; set; }

        public override string ToString()
        {
            return ("Trace: " + this.Message);
        }


        public TraceInfo() : base()
        {
        }

    }

    [Serializable()]
    public class TraceInfoWithException : TraceInfo
    {
        public Exception ThrownException { get; set; }

        public override string ToString()
        {
            // Only the prefix differs from the base text; the exception itself is not included in
            // the string.
            return ("Trace+Ex: " + this.Message);
        }

        public TraceInfoWithException() : base()
        {
        }

    }
}
