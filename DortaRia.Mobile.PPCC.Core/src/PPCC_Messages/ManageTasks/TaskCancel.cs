/*
 * Command naming the task to cancel by its TaskId, which defaults to 0.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.ManageTasks
{
    public class TaskCancel : IPpccCmd
    {
        public int TaskId { get; set; }
    }
}
