/*
 * An EditableDataField subclass that adds only a parameterless constructor.
 */
namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsDivider : EditableDataField
    {
        public EditableDataFieldSettingsDivider()
        {
        }
    }
    
}
