namespace DortaRia.Common.DB.Enums;

public enum ImageType
{
    PocketPcColor = 0,
    PocketPcBlackWhite = 1,
    /// <summary>
    /// Android images are 54 by 54 pixels.
    /// </summary>
    AndroidMdpi = 2, // 54 x 54,
        // Names the code also uses for these values.
        ImageGrayScale = PocketPcBlackWhite,
        CameraFormat = 3,
    }
