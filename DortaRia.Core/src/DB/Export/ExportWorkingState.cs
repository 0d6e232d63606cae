/*
 * Eight states numbered 0 to 7 by position, from notStarted first to readyForReset last.
 */
namespace DortaRia.Core.DB.Export
{
    public enum ExportWorkingState
    {
        notStarted,
        versionskontrolle,
        nachsendenOK,
        gepackt,
        dbSetFree,
        transferOK,
        updates,
        readyForReset
    }
}
