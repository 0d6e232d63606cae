namespace DortaRia.Core.Print
{
    /// <summary>The printer data of one printed page (or of a whole PDF), in the blocks it was produced in.</summary>
    public class PageData : List<byte[]>
    {
    }
}
