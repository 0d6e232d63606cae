/*
 * Reports the status of preparing a remotely started delivery on a register. It can include a
 * result describing the current product and quantity, the action required of the user and whether
 * an end delivery is needed first. ToString appends these result fields only when a result is
 * present.
 */
using System.Globalization;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Upon Failure of a task, no End Delivery Event will be sent.
    /// </summary>
    public class EventMeasuringSystemPrepareRemoteStartDelivery : PpccEventAboutMSysTaskWithStatus
    {
        public PrepareRemoteStartDeliveryResult PrepareRemoteStartDeliveryResult { get; }

        public EventMeasuringSystemPrepareRemoteStartDelivery(int taskId, int mSysId, TaskMeasuringSystemStatus status, PrepareRemoteStartDeliveryResult prepareRemoteStartDeliveryResult) : base(taskId, mSysId, status)
        {
            PrepareRemoteStartDeliveryResult = prepareRemoteStartDeliveryResult;
        }

        public override string ToString()
        {
            // When PrepareRemoteStartDeliveryResult is null, the conditional yields null, and
            // concatenating null adds nothing, so only the task, register and status part is
            // printed. CurrentQuantity uses invariant culture so the text does not vary with
            // locale.
            return $"Prepare Start Delivery ({nameof(TaskId)}={TaskId}, {nameof(MSysId)}={MSysId}): {Status}" +
            	(PrepareRemoteStartDeliveryResult != null ? 
		            ", RequiredUserAction" + $"={PrepareRemoteStartDeliveryResult.RequiredUserAction}" + 
		            ", CurrentProduct=" + PrepareRemoteStartDeliveryResult.CurrentProduct + 
		            ", CurrentQuantity=" + PrepareRemoteStartDeliveryResult.CurrentQuantity.ToString(CultureInfo.InvariantCulture) +
		            ", EndDeliveryIsNeededForChangingCurrentProduct" + $"={PrepareRemoteStartDeliveryResult.EndDeliveryIsNeededForChangingCurrentProduct}" +
		            ", EndDeliveryIsNeededBeforeStartDeliveryForOsr" + $"={PrepareRemoteStartDeliveryResult.EndDeliveryIsNeededBeforeStartDeliveryForOsr}"
		            : null);
        }
    }
}
