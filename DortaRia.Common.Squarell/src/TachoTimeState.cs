namespace DortaRia.Common.Squarell
{
   /// <summary>
   /// Values are stored as ints, so the numbers must not change.
   /// </summary>
   public enum TachoTimeState : int
    {
        Normal = 0,
        Before_4hr_30m = 1,
        At_4hr_30m = 2,
        Before_9hr = 3,
        At_9hr = 4,
        Before_16hr = 5,
        At_16hr = 6
    }
}
