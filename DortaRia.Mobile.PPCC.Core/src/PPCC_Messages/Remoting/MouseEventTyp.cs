/*
 * Mouse event kinds sent over remoting: down, up, move, and a pop-up menu.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public enum MouseEventTyp
    {
        MouseDown,
        MouseUp,
        MouseMove,
        PopUpMenu,
    }
}
