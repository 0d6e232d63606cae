/*
 * Translates an enum value into display text from the TextMsgNg resources. The lookup key is the
 * enum's type name plus "_" plus the member name, so Weekday.Monday would look up
 * "Weekday_Monday".
 */
using Dortaria.TextMessage;
using System;
using System.Resources;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.Utils
{
    public static class EnumTranslationExtensions
    {
        public static string GetDisplayName(this Enum e, bool warnIfNoResourceTextFound = true)
        {
            return GetDisplayName(e, TextMsgNg.ResourceManager, warnIfNoResourceTextFound);
        }

        private static string GetDisplayName(this Enum e, ResourceManager resourceManager, bool warnIfNoResourceTextFound)
        {
            var type = e.GetType();
            // A value with no named member gets a null name, so the key ends with the underscore.
            var resName = type.Name + "_" + Enum.GetName(type, e);
            var text = resourceManager.GetString(resName);

            if (text == null)
            {
                if (warnIfNoResourceTextFound)
                {
                    Log.Error("No resource text found for enum value: " + resName);
                }

                // A missing text yields an empty string rather than null, and an error is logged
                // only when the caller asks for the warning.
                return string.Empty;
            }

            return text;
        }
    }
}
