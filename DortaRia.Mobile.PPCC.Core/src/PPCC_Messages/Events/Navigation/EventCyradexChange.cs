using System;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation
{
    /// <summary>
    /// Generic CyradexEvent.
    /// </summary>
    public class EventCyradexChange : PPCCEvent
    {
        /// <summary>
        /// The sent Cyradex message.
        /// </summary>
        public CyradexEventMessage Msg;

        public EventCyradexChange() : base() { }

        /// <summary>
        /// Wraps one CyradexEventMessage; ToString expects Msg to be set, so the parameterless form
        /// needs Msg assigned before logging.
        /// </summary>
        public EventCyradexChange(CyradexEventMessage msg)
        {
            Msg = msg;
        }

        public override string ToString()
        {
            return $"EventCyradexChange[{Msg.Type}]";
        }

        public override string LogCategory => DortaRia.Common.MobileLogging.LogCategory.Navi;
    }

    /// <summary>
    /// Defines a message to be send to be received at EventCyradexChange.
    /// </summary>
    public class CyradexEventMessage
    {
        /// <summary>
        /// The type of event.
        /// </summary>
        public NaviEventType Type { get; private set; }
        /// <summary>
        /// The data this event contains.
        /// </summary>
        public object Data { get; private set; } // e.g. Dialog that was shown or closed.

        /// <summary>
        /// Type and Data are set once here; Data is untyped, so receivers cast it according to
        /// Type.
        /// </summary>
        public CyradexEventMessage(NaviEventType type, object data)
        {
            Type = type;
            Data = data;
        }
    }
}
