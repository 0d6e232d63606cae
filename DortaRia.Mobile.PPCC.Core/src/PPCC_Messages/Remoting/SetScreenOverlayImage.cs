/*
 * Command carrying image bytes in ImageData; the constructor stores the array as passed, and the
 * parameterless constructor leaves it null.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class SetScreenOverlayImage : IPpccCmd
    {
        public SetScreenOverlayImage()
        {
            
        }

        public SetScreenOverlayImage(byte[] imageData)
        {
            ImageData = imageData;
        }

        public byte[] ImageData { get; set; }
    }
}
