/*
 * Keeps a file's base name and extension as two static strings.
 */
using System;

namespace DortaRia.Core.DB
{
    [JetBrains.Annotations.LocalizationRequired(false)]
    internal class FahrverkSettings
    {
        /// <summary>
        /// Not readonly, so code in the same assembly can reassign it.
        /// </summary>
        internal static String sysDBFileName = "fahrverk";
        internal static String sysDBFileNameExt = ".dll";

    }
}
