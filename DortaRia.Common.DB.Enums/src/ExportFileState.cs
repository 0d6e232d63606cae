namespace DortaRia.Common.DB.Enums
{
    using System;

    /// <summary>
    /// Enum für den Zustand eines exportierten Files an den ServiceExportDBProccessor
    /// </summary>
    public enum ExportFileState
    {
        New = -1,

        Created = 0,

        Zipped = 1,

        Sent = 2,

        NotSent = 3,

        DeleteFile = 4,

        ReloadFile = 5,

        FileDeleted = 6,

        ReloadFileOK = 7,

        DeleteErrorFile = 8,

        FileLost = 9,
        // Names the code also uses for these values.
        Gesendet = Sent,
        NichtGesendet = NotSent,
        nichtGesendetDatenGeloescht = FileDeleted,
        FehlerBeimSenden = 10,
        gesendetOhneNachsenden = 11,
        nichtGesendetOhneNachsenden = 12,
    }
}
