/*
 * Result of restoring a saved view; NoSavedView is 0 and the default.
 */
namespace DortaRia.Core.Utils
{
    public enum LoadViewStateResult
    {
        NoSavedView,
        NotSuccessful,
        Successful
    }
}
