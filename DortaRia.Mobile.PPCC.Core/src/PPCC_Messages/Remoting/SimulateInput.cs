/*
 * Defines InputWait as an input step holding a wait value, and SimulateInput as a command holding
 * an ordered array of IInput steps.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class InputWait : IInput
    {
        public int Wait;
    }

    public class SimulateInput : IPpccCmd
    {
        public IInput[] InputList;
    }
}
