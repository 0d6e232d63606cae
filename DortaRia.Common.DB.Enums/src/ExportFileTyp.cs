namespace DortaRia.Common.DB.Enums
{
    using System;

    /// <summary>
    /// Enum für die versch. Urpsprünge von einem exportierten Files an den ServiceExportDBProccessor
    /// </summary>
    public enum ExportFileTyp
    {
        /// <summary>
        /// Numbers are stored; these are the three file sources.
        /// </summary>
        Verkauf = 1,

        GPS = 2,

        GPSInfo = 3,
    }
}
