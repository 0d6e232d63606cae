namespace DortaRia.Common.DB.Enums
{
    using System;

    /// <summary>
    /// Enum für den Zustand eines exportierten Files an den ServiceExportDBProccessor
    /// </summary>
    public enum ExportFileStateServer
    {
        /// <summary>
        /// Value 3 is a failed import that was still acknowledged as successful to the sender.
        /// </summary>
        ImportSuccessful = 1,
        ImportFailed = 2,
        ImportFailedButRepliedSuccessToFv = 3
    }
}
