/*
 * Steps of a GPS upload with implicit values from 0. The indented members group the waits and
 * outcomes under their step, but numbering still runs straight through. So UploadDoneSuccessful is
 * 12 and UploadDoneUnsuccessful is 13.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
    public enum GpsUploadTask
    {
        SleepBeforeUploadStart,
        UploadStartNow,
            WaitForUploadEnded,
            UploadTransferError,

        TestIfServerImported,
            TestIfServerImportedOk,
            TestIfServerImportedNotOk,
            WaitForTestIfServerImportedOk,
            WaitForTestIfServerImportedNotOk,
            TestIfServerImportedNoResponse,
            TestIfServerImportedOkTransferError,
            TestIfServerImportedNotOkTransferError,

        UploadDoneSuccessful,
        UploadDoneUnsuccessful
    }
}
