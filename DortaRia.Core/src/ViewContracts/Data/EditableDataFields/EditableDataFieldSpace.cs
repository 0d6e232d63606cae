/*
 * A valueless field whose IsValueEmpty is always false.
 */
namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSpace : EditableDataField
    {
        public override bool IsValueEmpty => false;

        public EditableDataFieldSpace()
        {
        }
    }
}
