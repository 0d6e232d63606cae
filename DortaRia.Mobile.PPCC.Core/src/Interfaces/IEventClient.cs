/*
 * Declares an event client: it takes PPCC events, reports whether it is active, and returns its
 * status information.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client;

namespace DortaRia.Mobile.Ppcc.Core.Interfaces
{
    public interface IEventClient
    {
        void SendEvent(PPCCEvent ppccEvent);

        bool Active { get; }

        EventClientStatus GetClientInfo();
    }
}
