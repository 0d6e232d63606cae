/*
 * True only for the four dual-entry data types (text, autocomplete text, integer and decimal); any
 * other value, including one without a member, gives false.
 */
namespace DortaRia.Common.DB.Enums
{
    public static class ZusFeldDatenTypExtensions
    {
        public static bool RequiresDualEntry(this ZusFeldDatenTyp type)
        {
            return type == ZusFeldDatenTyp.TextAutoCompleteDualEntry
                || type == ZusFeldDatenTyp.TextDualEntry
                || type == ZusFeldDatenTyp.IntegerDualEntry
                || type == ZusFeldDatenTyp.DecimalDualEntry;
        }
    }
}
