/*
 * Input step holding a Keys string, usable in SimulateInput's list.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class KeyboardEvent : IInput
    {
        public string Keys;
    }
}
