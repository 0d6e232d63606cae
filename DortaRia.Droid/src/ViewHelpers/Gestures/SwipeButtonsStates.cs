/*
 * Which swipe buttons are shown: none, the left ones or the right ones.
 */
namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public enum SwipeButtonsStates
    {
        Gone,
        LeftVisible,
        RightVisible
    }
}
