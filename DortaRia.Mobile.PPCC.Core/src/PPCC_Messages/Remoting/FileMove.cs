/*
 * List entry naming the old and new paths of a file move.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class FileMove : IPpccCmdList
    {
        public string FilePathOld { get; set; }
        public string FilePathNew { get; set; }
    }
}
