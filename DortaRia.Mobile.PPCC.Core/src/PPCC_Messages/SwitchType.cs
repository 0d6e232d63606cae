/*
 * Switch kinds; the lowercase none member is the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public enum SwitchType
    {
        none, 
        Munex,
        Connex
    }
}
