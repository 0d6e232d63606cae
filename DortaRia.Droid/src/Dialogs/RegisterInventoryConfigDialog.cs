/*
 * A list selection dialog for RegisterInventoryConfig items, titled with the register inventory
 * config action bar string.
 */
using System;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Dialogs
{
    public class RegisterInventoryConfigDialog : ListSelectionDialog<RegisterInventoryConfig>
    {
        public RegisterInventoryConfigDialog() : base(Resource.String.ActionBar_RegisterInventoryConfig_Title)
        {
        }
    }
}
