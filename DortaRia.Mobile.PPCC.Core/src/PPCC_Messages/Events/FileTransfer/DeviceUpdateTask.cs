namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
    /// <summary>
    /// The indented members are the sub-states of the step above them. The values are implicit, so
    /// inserting a member renumbers every member after it.
    /// </summary>
    public enum DeviceUpdateTask
    {
        CheckIfUpdateReady,
            WaitForCheckUpdateReady,
            NewUpdateReady,
            NoNewUpdateReady,

        /// <summary>
        /// The update request is sent only after a new update was found to be ready.
        /// </summary>
        SendUpdateRequest,
            WaitForUpdateRequestSend,
            SendUpdateRequestFailed,
            SendUpdateRequestSuccessful,

        TestIfServerResponds,
            TestIfServerRespondsFileReady,
            WaitForTestIfServerRespondsFileReady,
            ServerRespondsFileReady,
            ServerRespondsFileNotFound,
            ServerRespondsFileTransferError,

        DownloadUpdate,
            DownloadingUpdate,
            WaitForDownloadUpdate,
            DownloadUpdateFinished,
            DownloadUpdateErrorCreateFile,
            DownloadUpdateErrorTransfer,

        /// <summary>
        /// Final results of the whole update run.
        /// </summary>
        UpdateSuccessful,
        UpdateUnsuccessful,
        ErrorCheckingUpdateReady,

        /// <summary>
        /// Steps of a data request to the server and of handling the package it sends, as the app
        /// follows them (appended, so the values above keep their numbers).
        /// </summary>
        NotInit,
        RequestSend,
        RequestFinished,
        RequestResult,
        WaitForRequestInWorkingQueue,
        WaitForUpdates,
        DownloadUpdatePackageRequestForUpdateVersion,
        DownloadUpdateDataFileReceive,
        DownloadUpdateSetupFileReceive,
        DownloadUpdateFormularFileReceive,
        DownloadDoIUpdate,
        DownloadUpdatePackageNoNewVersionFinished,
        DownloadUpdateDataNotImported,
        HandlingUpdateStarted,
        UnzipUpdateStarted,
        UnzipUpdateFinished,
        UnzipUpdateError,
        UpdateFilesStarted,
        HandlingUpdateFinished,
        ErrorWrongStartupTime,
        Timeout,
        SendFreeDevicesRequestNoData,
        SendFreeDevicesRequestNeedFull,
        // The final results under the names the app uses.
        UpdateFilesFinished = UpdateSuccessful,
        UpdateFilesFinishedWithError = UpdateUnsuccessful
    }
}
