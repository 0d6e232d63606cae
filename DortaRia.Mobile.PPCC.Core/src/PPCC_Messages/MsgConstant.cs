/*
 * Holds the internal constant ConnectionName as a fixed string.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    internal class MsgConstant
    {
        internal const string ConnectionName = "PPCC {8F2B5002-4855-477b-9713-561C874B4494}";
    }
}
