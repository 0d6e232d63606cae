/*
 * Enumerates six attribute names, three of which are the text styles bold, italic and underline.
 */
namespace DortaRia.Core.Work
{
    public enum Attributes
    {
        keyword,
        val,
        kommastellen,
        bold,
        italic,
        underline,
    }
}
