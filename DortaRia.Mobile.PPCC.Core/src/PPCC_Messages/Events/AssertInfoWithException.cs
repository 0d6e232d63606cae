/*
 * Extends AssertInfo with the thrown exception; ToString shows only the message under its own
 * prefix, not the exception.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events
{
    [Serializable]
    public class AssertInfoWithException : AssertInfo
    {
        public Exception ThrownException { get; set; }

        public override string ToString()
        {
            return "Assert+Ex: " + Message;
        }
    }
}
