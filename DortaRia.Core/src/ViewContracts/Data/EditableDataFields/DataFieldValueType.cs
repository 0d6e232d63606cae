/*
 * Kinds of value an editable data field holds; Integer and Number share Int's number, and the last
 * three names share Double's.
 */
using System;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public enum DataFieldValueType
    {
        Text,
        Int,
        Double,
        Bool,
        ComboBox,
        SearchableComboBox,
        Password,
        Date,
        Time,
        Invalid,
        // Names the code also uses for these values.
        Integer = Int,
        Number = Int,
        FloatOrDecimal = Double,
        Decimal = Double,
        Dec = Double,
    }
}
