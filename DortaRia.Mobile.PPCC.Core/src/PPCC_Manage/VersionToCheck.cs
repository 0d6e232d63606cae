/*
 * Plain holder for a major and minor version number, with no behaviour.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    class VersionToCheck
    {
        public int Major { get; set; }

        public int Minor { get; set; }
    }
}
