/*
 * Turns a time log entry's additional fields into editable inputs and writes them back. The
 * constructor builds one input per current field according to its data type, subscribes to its
 * changes and validates it at once. Each later Value change revalidates that input and calls
 * NotifyAllFieldsValid. Save converts every input value to text and updates a field's value and
 * status only where that text differs.
 */
using System.ComponentModel;
using System.Globalization;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;

namespace DortaRia.Core.TimeTable
{
    public partial class TimeDB
    {
        /// <summary>
        /// The additional fields of a time log entry as input fields: one field per additional
        /// field, valid when a mandatory one is filled. Save writes the inputs back into the
        /// additional fields, which are stored with the entry.
        /// </summary>
        public class AdditionalFields
        {
            /// <summary>
            /// Pairs each field with its input in constructor order; OnInputChanged finds a pair by
            /// the input reference, and Save walks all pairs.
            /// </summary>
            private readonly List<(AdditionalField field, EditableDataField input)> _inputs =
                new List<(AdditionalField, EditableDataField)>();

            private readonly List<AdditionalField> _allFields;

            public AdditionalFields(List<AdditionalField> currentFields, List<AdditionalField> allFields)
            {
                _allFields = allFields;
                foreach (var field in currentFields)
                {
                    var input = CreateInput(field);
                    input.PropertyChanged += OnInputChanged;
                    _inputs.Add((field, input));
                    // Validating during construction sets IsValid before any edit, so an empty
                    // mandatory field starts out invalid.
                    Validate(field, input);
                }
            }

            /// <summary>
            /// Builds a new list on every read, holding the same input objects in constructor
            /// order.
            /// </summary>
            public List<EditableDataField> Fields => _inputs.Select(i => i.input).ToList();

            /// <summary>Told whenever an input's validity may have changed.</summary>
            public Action NotifyAllFieldsValid { get; set; }

            private static EditableDataField CreateInput(AdditionalField field)
            {
                EditableDataField input;
                switch (field.DatenTyp)
                {
                    case ZusFeldDatenTyp.Bool:
                        // Only "1", or "true" in any case, counts as checked; "0", null or any
                        // other text gives false.
                        input = new EditableDataFieldBool { ValueType = DataFieldValueType.Bool, Value = field.Wert == "1" || string.Equals(field.Wert, "true", StringComparison.OrdinalIgnoreCase) };
                        break;
                    case ZusFeldDatenTyp.Datum:
                        // The fields show the picked date and time, kept as the text they write.
                        var dateInput = new EditableDataFieldDate { ValueType = DataFieldValueType.Date };
                        if (DateTime.TryParse(field.Wert, out var date))
                            dateInput.SelectedDate = date;
                        input = dateInput;
                        break;
                    case ZusFeldDatenTyp.Time:
                        var timeInput = new EditableDataFieldTime { ValueType = DataFieldValueType.Time };
                        if (DateTime.TryParse(field.Wert, out var time))
                            timeInput.SelectedTime = time;
                        input = timeInput;
                        break;
                    // Both integer kinds share one Int input. The stored text becomes the value
                    // unchanged and is checked as a number only in Validate.
                    case ZusFeldDatenTyp.GanzeZahl:
                    case ZusFeldDatenTyp.IntegerDualEntry:
                        input = new EditableDataField { ValueType = DataFieldValueType.Int, Value = field.Wert };
                        break;
                    case ZusFeldDatenTyp.Kommazahl:
                    case ZusFeldDatenTyp.DecimalDualEntry:
                        input = new EditableDataField { ValueType = DataFieldValueType.Double, Value = field.Wert };
                        break;
                    default:
                        input = new EditableDataField { ValueType = DataFieldValueType.Text, Value = field.Wert };
                        break;
                }

                input.Title = field.Label;
                input.Editable = true;
                return input;
            }

            private void OnInputChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only Value changes revalidate. Other properties, including IsValid set by
                // Validate itself, return here, so validation does not recurse.
                if (e.PropertyName != nameof(EditableDataField.Value))
                    return;
                // First relies on every subscribed input being in _inputs, which the constructor
                // ensures.
                var (field, input) = _inputs.First(i => i.input == sender);
                Validate(field, input);
                NotifyAllFieldsValid?.Invoke();
            }

            private static void Validate(AdditionalField field, EditableDataField input)
            {
                // An empty input passes unless the field has MussEingabe set.
                bool valid = !field.MussEingabe || !input.IsValueEmpty;
                // A number must lie within the definition's minimum and maximum, where it gives one.
                if (valid && !input.IsValueEmpty && input.ValueType == DataFieldValueType.Int)
                    valid = int.TryParse(input.Value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture, out var i) && (field.Max <= field.Min || i >= field.Min && i <= field.Max);
                if (valid && !input.IsValueEmpty && input.ValueType == DataFieldValueType.Double)
                    valid = decimal.TryParse(input.Value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out var d) && (field.Max <= field.Min || d >= field.Min && d <= field.Max);
                if (input.IsValid != valid)
                    input.IsValid = valid;
            }

            /// <summary>Writes the inputs into the additional fields; a changed value marks its field as changed on the device.</summary>
            public void Save()
            {
                foreach (var (field, input) in _inputs)
                {
                    string value;
                    // Booleans become "1" or "0", which CreateInput reads back as checked and
                    // unchecked. Dates keep only the day, as yyyy-MM-dd, and other values use
                    // ToString.
                    switch (input.Value)
                    {
                        case null:
                            value = null;
                            break;
                        case bool b:
                            value = b ? "1" : "0";
                            break;
                        case DateTime d:
                            value = d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                            break;
                        default:
                            value = input.Value.ToString();
                            break;
                    }

                    // Unchanged text leaves both the field and its status as loaded.
                    if (value == field.Wert)
                        continue;
                    field.Wert = value;
                    // A value read from the database is updated (DbTemp), a new one inserted.
                    field.Status = field.Status == ZusFeldStatus.DB ? ZusFeldStatus.WertGeraetgeaendert : ZusFeldStatus.DbTemp;
                }
            }
        }
    }
}
