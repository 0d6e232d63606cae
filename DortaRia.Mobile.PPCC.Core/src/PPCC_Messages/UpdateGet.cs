/*
 * Command asking for updates according to an UpdateChoice, which keeps its default value unless
 * given.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class UpdateGet : IPpccCmd
    {
        public UpdateChoice UpdateChoice { get; set; }
        
        public UpdateGet()
        {
        }

        public UpdateGet(UpdateChoice updateChoice)
        {
            UpdateChoice = updateChoice;
        }
    }
}
