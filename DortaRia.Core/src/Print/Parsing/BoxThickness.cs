namespace DortaRia.Core.Print.Parsing
{
    /// <summary>
    /// Line thickness of a printed box and on which side of the box bounds the line lies.
    /// </summary>
    public class BoxThickness
    {
        public float Mm { get; set; }
        public BoxThicknessType Type { get; set; } = BoxThicknessType.Center;
    }
}
