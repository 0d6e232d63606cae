/*
 * Names the two connection destinations, with explicit values 0 and 1.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum ConnectionDestId
    {
        MyWorkNetwork = 0,
        MyIsp = 1
    }
}
