/*
 * Empty class that implements neither command interface.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class GetInfoProcesses
    {
    }
}
