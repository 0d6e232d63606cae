/*
 * The two horizontal directions a swipe gesture can take.
 */
namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public enum SwipeDirection
    {
        Left,
        Right
    }
}
