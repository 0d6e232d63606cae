/*
 * Separator entry whose value never counts as empty.
 */
namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldDivider : EditableDataField
    {
        public override bool IsValueEmpty => false;

        public EditableDataFieldDivider() { }
    }
}
