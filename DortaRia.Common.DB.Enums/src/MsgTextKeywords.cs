/*
 * Eight message text keywords, numbered 0 to 7 in declaration order.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum MsgTextKeywords
    {
        deviceID = 0,
        date = 1,
        kfzNr = 2,
        kennz = 3,
        extNr1 = 4,
        extNr2 = 5,
        extNr3 = 6,
        info = 7
    }
}
