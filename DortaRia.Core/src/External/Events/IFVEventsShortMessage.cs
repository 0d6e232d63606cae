/*
 * Internal callback reporting a short message result with km value and driver id.
 */
namespace DortaRia.Core.External.Events;
internal interface IFVEventsShortMessage
{
    void ShortMessageResult(int shortMsgId, int resultID, decimal calcKmStand, int fahrerId);
}
