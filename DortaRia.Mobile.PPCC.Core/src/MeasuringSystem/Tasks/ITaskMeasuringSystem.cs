using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    /// <summary>
    /// Adds MSysId so that a task can be matched to its measuring system bundle.
    /// </summary>
    public interface ITaskMeasuringSystem : ITask
    {
        /// <summary>
        /// The Id of MeasuringSystemConfigBundle, to which the task belongs.
        /// </summary>
        int MSysId { get; }
    }
}
