/*
 * List entry naming the path of one file to delete.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class FileDelete : IPpccCmdList
    {
        public string FilePath { get; set; }
    }
}
