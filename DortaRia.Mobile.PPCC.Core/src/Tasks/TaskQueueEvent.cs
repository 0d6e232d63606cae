/*
 * Callback for queue events, carrying the sender and the task concerned.
 */
namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public delegate void TaskQueueEvent(object sender, ITask task);
}
