/*
 * Status command wrapping a PpcStatusEvent with extra info text and a SendNow flag; the
 * parameterless constructor leaves the info null and the flag false.
 */
using DortaRia.Common.DB.Enums;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class StatusEvent : IPpccCmd
    {
        public PpcStatusEvent PpcStatusEvent { get; set; }
        public string ExtraInfo { get; set; }
        public bool SendNow { get; set; }

        public StatusEvent()
        {
        }

        public StatusEvent(PpcStatusEvent ppcStatusEvent, string extraInfo, bool sendNow)
        {
            PpcStatusEvent = ppcStatusEvent;
            ExtraInfo = extraInfo;
            SendNow = sendNow;
        }
    }
}
