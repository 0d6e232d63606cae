/*
 * Print command holding either raw bytes or a file name; each constructor sets one of them and
 * leaves the other null.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class PrintData : IPpccCmd
    {
        public string PrintFile;
        public byte[] Data;

        public PrintData()
        {
        }
        public PrintData(byte[] data)
        {
            Data = data;
        }
        public PrintData(string fileName)
        {
            PrintFile = fileName;
        }
    }
}
