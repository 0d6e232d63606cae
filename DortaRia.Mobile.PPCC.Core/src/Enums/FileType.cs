/*
 * Names the supported file formats, with Unknown as the implicit zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Enums
{
    public enum FileType
    {
        Unknown,
        Jpeg,
        Bmp,
        Gif,
        Png,
        Pdf
    }
}
