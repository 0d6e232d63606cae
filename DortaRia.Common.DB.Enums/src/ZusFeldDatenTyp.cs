/*
 * Byte-sized data types for additional fields, numbered 1 to 13; zero matches none.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZusFeldDatenTyp : byte
    {
        Text = 1,
        GanzeZahl = 2,
        Kommazahl = 3,
        Bool = 4,
        Datum = 5,
        TextAutoComplete = 6,
        ComboBox = 7,
        SearchableComboBox=8,
        /// <summary>
        /// Values 9 to 12 are the dual-entry variants of autocomplete text, text, integer and
        /// decimal.
        /// </summary>
        TextAutoCompleteDualEntry=9,
        TextDualEntry=10,
        IntegerDualEntry=11,
        DecimalDualEntry=12,
        Time = 13,
    }
}
