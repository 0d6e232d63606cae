namespace DortaRia.Core.Tasking
{
    /// <summary>The task helpers of the screens; the screen contracts import it statically.</summary>
    public static class TaskUi
    {
    }
}
