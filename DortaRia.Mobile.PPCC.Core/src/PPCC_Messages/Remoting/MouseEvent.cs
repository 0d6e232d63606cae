/*
 * Input step with a mouse event type and X and Y coordinates.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class MouseEvent : IInput
    {
        public MouseEventTyp Typ;
        public int X;
        public int Y;
    }
}
