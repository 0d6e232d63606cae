/*
 * Command switching phone radio use on or off; the parameterless constructor leaves Enabled false.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Phone
{
    public class UsePhoneRadio : IPpccCmd
    {
        public UsePhoneRadio()
        {
        }
        public UsePhoneRadio(Boolean enabled) 
        {
            Enabled = enabled;
        }

        public Boolean Enabled { get; set; }
    }
}
