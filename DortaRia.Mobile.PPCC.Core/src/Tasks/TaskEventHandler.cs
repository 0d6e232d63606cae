/*
 * Callback for task events; it receives the TaskBase that raised the event, as ITask.TaskEnded
 * does.
 */
namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public delegate void TaskEventHandler(TaskBase sender);
}
