/*
 * Command assigning a FvVerkaufId and its version to the product given by PpccProductID; there is
 * no parameterless constructor, so all three values must be given.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public class SetVerkaufIdFor : IPpccCmd
    {
        public int FvVerkaufId { get; set; }
        public int FvVerkaufsVersion { get; set; }
        public int PpccProductID { get; set; }

        public SetVerkaufIdFor(int fvVerkaufId, int fvVerkaufsVersion, int ppccProductID)
        {
            FvVerkaufId = fvVerkaufId;
            FvVerkaufsVersion = fvVerkaufsVersion;
            PpccProductID = ppccProductID;
        }
    }
}
