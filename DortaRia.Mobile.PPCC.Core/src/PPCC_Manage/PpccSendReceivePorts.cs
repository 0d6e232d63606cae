using System;
using System.Threading;
using System.Threading.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    /// <summary>
    /// Static hub between the app and the PPCC side: requests go out through one registered
    /// handler, and replies are kept until the app reads them.
    /// </summary>
    public static class PpccSendReceivePorts
    {
        private static Action<object> _messageToPpccHandler;
        // Information: since for every send message from the app there is a response from PPCC the following scenario
        // may occur: The app sends a new message, but before the app reads the response, the previously sent
        // request is answered. To avoid this the response is saved and the subsequent request can check,
        // if there are still unread responses.
        private static object _lastReceivedResponse;

        public static event Action<PPCCEvent> OnPpccEvent;


        /// <summary>
        /// Only one send handler is kept; registering again replaces the previous one.
        /// </summary>
        public static void RegisterMessageToPpccHandler(Action<object> handler)
        {
            _messageToPpccHandler = handler;
        }

        public static void UnregisterMessageToPpccHandler()
        {
            _messageToPpccHandler = null;
        }

        public static void RegisterEventFromPpccHandler(Action<PPCCEvent> handler)
        {
            // Assigning instead of adding means this replaces every handler subscribed before.
            OnPpccEvent = handler;
            Common.MobileLogging.Log.Trace("PpccEventHandlerRegistered");
        }

        public static void UnregisterEventFromPpccHandler(Action<PPCCEvent> handler)
        {
            OnPpccEvent -= handler;
            Common.MobileLogging.Log.Trace("PpccEventHandlerUnregistered");
        }

        public static void SendMessageToPpcc(object msg)
        {
            CheckIfPpccHandlerIsAvailable();
            // The leftover reply is only logged, not dropped, so the next read can still return
            // the stale reply.
            if (_lastReceivedResponse != null)
                Common.MobileLogging.Log.Error("There is a response from PPCC which has not been received! Item: " +
                    _lastReceivedResponse);

            _messageToPpccHandler(msg);
        }

        private static void CheckIfPpccHandlerIsAvailable()
        {
            if (_messageToPpccHandler != null)
                return;

            // Waits up to 5 seconds for a handler to be registered, so a send during startup does
            // not fail at once.
            if(!SpinWait.SpinUntil(() => _messageToPpccHandler != null, TimeSpan.FromSeconds(5)))
                throw new Exception("Cannot send message to PPCC - no message handler has been registered!");
        }

        /// <summary>
        /// Events go to the event handler; anything else is stored as the single pending reply,
        /// overwriting an unread one.
        /// </summary>
        public static void SendMessageFromPpcc(object msg)
        {
            if (msg is PPCCEvent)
                RaiseOnPpccEvent((PPCCEvent)msg);
            else
                    _lastReceivedResponse = msg;
        }

        /// <summary>
        /// Returns null when no reply is pending and clears the slot, so each reply is read at most
        /// once.
        /// </summary>
        public static object ReceiveResponseFromPpcc()
        {
            return Interlocked.Exchange(ref _lastReceivedResponse, null);
        }

        private static void RaiseOnPpccEvent(PPCCEvent evt)
        {
            // Copy the delegate so an unregister racing with this check cannot leave a null
            // handler to call.
            var handler = OnPpccEvent;

            if (handler == null)
                Common.MobileLogging.Log.Error("Ppcc event cannot be processed because no event handler is registered: " + evt);
            else
            {
                // Don't raise the client's event synchronously because this
                // might lead to deadlocks when the event handler 
                // locks the PPCC interface during the event processing
                Task.Run(() => handler(evt));
            }
        }
    }
}
