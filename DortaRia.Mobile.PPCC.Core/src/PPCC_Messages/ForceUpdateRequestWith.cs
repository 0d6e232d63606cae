/*
 * Wraps an array of DataVersion entries as an IPpccCmd; the constructor stores the array reference
 * as passed.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class ForceUpdateRequestWith : IPpccCmd
    {
        public DataVersion[] Versions;
        public ForceUpdateRequestWith() { }
        public ForceUpdateRequestWith(DataVersion[] versions)
        {
            Versions = versions;
        }
    }
}
