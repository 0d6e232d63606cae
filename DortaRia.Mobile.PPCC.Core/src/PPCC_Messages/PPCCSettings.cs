/*
 * Settings record with a switch type, database password and path, two XML read speeds and a ZIP
 * password.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class PPCCSettings
    {
        public SwitchType SwitchType;
        public string DBPassword;
        public string DBPath;
        public int XMLReadSpeed;
        public int XMLImageReadSpeed;
        public string ZIPPassword;
    }
}
