namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation
{
    /// <summary>
    /// Members take implicit values from zero, so inserting one renumbers those after it.
    /// </summary>
    public enum NaviEventType
    {
        OffRoute,
        RouteFinished,
        EtaChanged,
        // The vehicle's position, where a route to the destination starts, changed (sent by the
        // Cyradex navigation).
        NavigationStartingPointChanged
    }
}
