/*
 * Declares the reporting of a PpcStatusEvent through two overloads. The overloads differ only in
 * an extra information string. Each takes a sendNow flag and passes it on, and the implementing
 * class decides what that flag does, so callers who need the event sent at once must pass true.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ConnectionManager;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Connex;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.IntermecPort;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    public interface IPPCCManagerStatusEvents
    {
        void StatusEvent(PpcStatusEvent ppcStatusEvent, bool sendNow);
        void StatusEvent(PpcStatusEvent ppcStatusEvent, string extraInfo, bool sendNow);
    }
}
