namespace DortaRia.Common.Squarell
{
   /// <summary>
   /// Values are stored as ints, so the numbers must not change.
   /// </summary>
   public enum PerformanceEnum : int
    {
        Normal = 0,
        PerformanceAnalysis = 1
    }
}
