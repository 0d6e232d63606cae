/*
 * Lets a setting expose its IsSvzRewritable flag and change it.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public interface ISvzRewritableSetting
    {
        bool IsSvzRewritable { get; set; }
    }
}
