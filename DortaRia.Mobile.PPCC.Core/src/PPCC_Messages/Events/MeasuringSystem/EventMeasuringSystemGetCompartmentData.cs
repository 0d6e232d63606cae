/*
 * Returns the compartment readings from a register for a task. The event always counts as ended,
 * and only a null compartment list marks it as an error. ToString lists each compartment as its
 * id, stock and article number.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class EventMeasuringSystemGetCompartmentData : PpccEventAboutMSysTask
    {
        public List<RegisterCompartment> Compartments { get; }

        public override bool Ended => true;

        /// <summary>
        /// An empty list is still a success and prints as "0 compartments".
        /// </summary>
        public override bool Error => Compartments == null;

        public EventMeasuringSystemGetCompartmentData(int taskId, int mSysId, List<RegisterCompartment> compartments) : base(taskId, mSysId)
        {
            Compartments = compartments;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("GetCompartmentData (register ")
                .Append(MSysId)
                .Append("):");
            // The null-conditional check sends both null and empty lists to the " 0 compartments"
            // branch, so ToString does not throw on a failed task. Two compartments with ids 1 and
            // 2, stocks 500 and 0 and articles A and B print as "GetCompartmentData (register 3):
            // 1: 500 A; 2: 0 B".
            if (Compartments?.Count > 0)
            {
                for (int i = 0; i < Compartments.Count; i++)
                {
                    RegisterCompartment compartment = Compartments[i];
                    if (i > 0)
                    {
                        sb.Append(";");
                    }

                    sb.Append(" ")
                        .Append(compartment.CompartmentID)
                        .Append(": ")
                        .Append(compartment.Stock.ToString(CultureInfo.InvariantCulture))
                        .Append(" ")
                        .Append(compartment.Artnr);
                }
            }
            else
            {
                sb.Append(" 0 compartments");
            }

            return sb.ToString();
        }
    }
}
