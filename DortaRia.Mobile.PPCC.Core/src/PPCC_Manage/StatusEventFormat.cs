/*
 * Shared format constants for status events: timestamps are written from a four-digit year down to
 * seconds with no separators, and fields are separated by semicolons.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    public static class StatusEventFormat
    {
            public const string DateTimeFormat = "yyyyMMddHHmmss";
            public const string Separator = ";";

            public static string ConvertDateTimeFormat(DateTime dateTime)
            {
                // No culture is passed, so the current culture's calendar applies; for example,
                // 13:05:09 is written as 130509 in 24-hour form.
                return dateTime.ToString(DateTimeFormat);
            }
    }
}
