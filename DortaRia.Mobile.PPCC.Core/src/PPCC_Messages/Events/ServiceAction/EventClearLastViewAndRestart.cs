namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ServiceAction
{
    /// <summary>
    /// Is sent when ClearLastViewAndRestart is executed
    /// Can be used by a listeners to do their tasks when the app is restarted
    /// </summary>
    public class EventClearLastViewAndRestart : PPCCEvent
    {
        /// <summary>
        /// This event carries no data; listeners only react to its arrival.
        /// </summary>
        public EventClearLastViewAndRestart() { }
    }
}
