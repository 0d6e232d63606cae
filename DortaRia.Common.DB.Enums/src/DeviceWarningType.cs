/*
 * Values are the single bits 1 and 2; without [Flags], a value of 3 prints as a number.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum DeviceWarningType
    {
        RegisterTotalizer = 1 << 0,

        RegisterReceiptNumbers = 1 << 1,
    }
}
