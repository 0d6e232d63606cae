/*
 * Outcomes of switching an Intermec port; Unknown is 0 and OK is 1.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.IntermecPort
{
    public enum EIntermecPortSwitchStatus
    {
        Unknown = 0,
        OK = 1,
        NoIntermecItc50Dll_MissingMethod = 2,
        CouldntSwitch = 3,
        ErrorUnknown = 4
    }
}
