/*
 * An event carrying an assert message, whose ToString prefixes the message with "Assert: ".
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events
{
    [Serializable]
    public class AssertInfo : PPCCEvent
    {
        public string Message { get; set; }

        public override string ToString()
        {
            return "Assert: " + Message;
        }
    }
}
