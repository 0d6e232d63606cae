namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// No zero member, so a default value matches neither direction.
    /// </summary>
    public enum ShortMessageDirection
    {
        ServerToClient = 1,
        ClientToServer = 2,
        // Names the code also uses for these values.
        Incoming = ServerToClient,
        Outgoing = ClientToServer,
    };
}
