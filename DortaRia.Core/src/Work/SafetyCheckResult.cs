using DortaRia.Core.Utils;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// NotInit is zero, so an unset result defaults to it. Error and ErrorForceJumpOver both mean a
    /// check failed, but only Error expects an explanation from the user. A failure test must cover
    /// both.
    /// </summary>
    public enum SafetyCheckResult
    {
        /// <summary>
        /// Checkliste ist noch nicht durchgearbeitet bzw. Kundenplatz wurde im Kopf der Ansicht noch nicht geändert.
        /// </summary>
        NotInit = 0,

        /// <summary>
        /// Alle Sicherheitsmerkmale sind erfüllt.
        /// </summary>
        Ok = 1,

        /// <summary>
        /// Irgendein Merkmal ist nicht erfüllt und es muss eine Erklärung abgegeben werden.
        /// </summary>
        Error = 2,

        /// <summary>
        /// Irgendein Merkmal ist nicht erfüllt und das System setzt den StatusExplanation auf Error-2, ohne eine Aktion vom Benutzer
        /// zu erwarten (ein bestimmter Checkbox im Dialog angehaken bzw eine Editbox im Hauptbildschirm auszufüllen).
        /// </summary>
        ErrorForceJumpOver = 3,
    }
}
