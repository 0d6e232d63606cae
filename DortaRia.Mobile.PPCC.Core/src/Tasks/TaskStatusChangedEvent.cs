/*
 * Callback for status changes; the status is a plain int, as in ITask.Status.
 */
namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public delegate void TaskStatusChangedEvent(object sender, int status);
}
