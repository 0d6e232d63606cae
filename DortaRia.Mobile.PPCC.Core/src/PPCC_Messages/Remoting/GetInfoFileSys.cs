/*
 * Asks for file system info on a path, optionally recursive; it serves as both command and list
 * entry.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class GetInfoFileSys : IPpccCmd, IPpccCmdList
    {
        public string Path { get; set; }
        public bool Recursive { get; set; }
    }
}
