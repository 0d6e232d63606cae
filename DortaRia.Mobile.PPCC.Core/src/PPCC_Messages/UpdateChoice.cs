namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    using System;

    /// <summary>
    /// Bit flags: each member may be a combination of bits, so test it with HasFlag or a mask.
    /// </summary>
    [Flags]
    public enum UpdateChoice
    {
        /// <summary>
        /// The two bits for with and without file name can be set together, as in NewUpdateInfos.
        /// </summary>
        WithFileName = 1,
        WithoutFileName = 2,
        OldInitialData = 4,
        NewInitialData = 8,
        OldNonInitialData = 16,
        NewNonInitialData = 32,
        NewInitialDataUpdates = NewInitialData | WithFileName,
        /// <summary>
        /// For example, NewUpdates is 8 | 32 | 1, which is 41.
        /// </summary>
        NewUpdates = NewInitialData | NewNonInitialData | WithFileName,
        /// <summary>
        /// Equals 41 | 2, which is 43.
        /// </summary>
        NewUpdateInfos = NewUpdates | WithoutFileName,
        OldAndNewInitialDataUpdates = NewInitialDataUpdates | OldInitialData,
        OldInitialDataAndNewUpdates = NewUpdates | OldInitialData,
        /// <summary>
        /// All updates, new and old, so the caller can judge them by their status: files (61), or
        /// file infos as well (63).
        /// </summary>
        FilesUseStatus = NewUpdates | OldInitialData | OldNonInitialData,
        ArticleDataUseStatusRequestSynid = NewUpdateInfos | OldInitialData | OldNonInitialData
    }
}
