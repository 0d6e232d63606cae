/*
 * Lists three choices for sending documents, with implicit values 0 to 2.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum DocumentSendType
    {
        Never,
        WiFi,
        Always
    }
}
