/*
 * Returns dip readings per compartment for a task. The event always counts as ended, and it is an
 * error when the list is null or empty or the register reported the data as not ready. ToString
 * uses Error to choose between a failure line and the list of readings.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
	public class EventMeasuringSystemGetCompartmentDips : PpccEventAboutMSysTask
	{
		public List<RegisterCompartment> Compartments { get; }
		public bool DataNotReady { get; }

		/// <inheritdoc />
		public override bool Ended => true;

		/// <inheritdoc />
		public override bool Error => Compartments == null || !Compartments.Any() || DataNotReady;

		public EventMeasuringSystemGetCompartmentDips(int taskId, int registerId, List<RegisterCompartment> compartments, bool dataNotReady) : base(taskId, registerId)
		{
			Compartments = compartments;
			DataNotReady = dataNotReady;
		}

		public override string ToString()
        {
	        var sb = new StringBuilder();
	        sb.Append("GetCompartmentDips (register ")
		        .Append(MSysId)
		        .Append("): ");
	        // Checking Error first guarantees that Compartments is non-null and non-empty before
	        // the Join below runs. Compartments 1 and 2 with stocks 500 and 0 print as "{1: 500};
	        // {2: 0}".
	        if (Error)
	        {
		        sb.Append($"Failed to get compartment dips. {nameof(DataNotReady)}: {DataNotReady}");
	        }
	        else
	        {
		        sb.Append(string.Join("; ", Compartments.Select(c => $"{{{c.CompartmentID}: {c.Stock.ToString(CultureInfo.InvariantCulture)}}}")));	// We can no longer use compartment.Product (previously?) global, since it may not have been set for the correct compartment.
	        }

	        return sb.ToString();
        }
    }
}
