namespace DortaRia.Core.Print.Helper
{
    /// <summary>
    /// Where the meter register prints its stamp on the receipt: the vertical position and the height
    /// the stamp takes, in millimetres.
    /// </summary>
    public class MsPosition
    {
        public float VerticalPositionMm { get; set; }
        public float HeightMm { get; set; }
        public MsPositionMode Mode { get; set; }
    }
}
