/*
 * Names the external box types; SquarellBox is the only one besides None.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox
{
    public enum TypExternalBox
    {
        None = 0,
        SquarellBox = 1
    }
}
