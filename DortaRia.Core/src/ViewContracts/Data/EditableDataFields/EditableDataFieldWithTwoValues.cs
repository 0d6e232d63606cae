/*
 * Groups two fields as one, valid when the first is valid and the second is absent or valid; the
 * first must not be null.
 */
using System;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldWithTwoValues : EditableDataField
    {
        public EditableDataField Value1 { get; }
        public EditableDataField Value2 { get; }

        public EditableDataFieldWithTwoValues(EditableDataField value1, EditableDataField value2)
        {
            this.Value1 = value1 ?? throw new ArgumentException($"{nameof(value1)} must not be null");
            this.Value2 = value2;
        }

        public override bool IsValid => Value1.IsValid && (Value2 == null || Value2.IsValid);
    }
}
