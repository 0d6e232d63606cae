namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    /// <summary>
    /// One step of a simulated input sequence (key strokes, mouse events, waits).
    /// </summary>
    public interface IInput
    {
    }
}
