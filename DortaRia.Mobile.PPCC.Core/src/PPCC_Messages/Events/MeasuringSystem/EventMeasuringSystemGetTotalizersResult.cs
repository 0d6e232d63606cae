/*
 * Returns the totalizer values read from a register for a task. It always counts as ended. The
 * error flag is passed in by the creator instead of being derived from the data, so an empty list
 * can still be a success. ToString lists each totalizer as its article number and quantity.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class EventMeasuringSystemGetTotalizersResult : PpccEventAboutMSysTask
    {
        //Can return an empty list!
        public List<Totalizer> Totalizers { get; }

        public override bool Ended => true;

		/// <summary>
		/// Set once in the constructor from errorHasOccurred and independent of Totalizers.
		/// </summary>
		public override bool Error { get; }

        public EventMeasuringSystemGetTotalizersResult(int taskId, int mSysID, List<Totalizer> totalizers, bool errorHasOccurred) : base(taskId, mSysID)
        {
            Totalizers = totalizers;
            Error = errorHasOccurred;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("GetTotalizersResult (register ").Append(MSysId).Append("):");
            // An empty list prints as " 0 totalizers". Two entries A 120 and B 0 print as
            // "GetTotalizersResult (register 1): A 120; B 0".
            if (Totalizers.Count > 0)
            {
                for (int i = 0; i < Totalizers.Count; i++)
                {
                    Totalizer t = Totalizers[i];
                    if (i > 0)
                    {
                        sb.Append(";");
                    }

                    sb.Append(" ")
                        .Append(t.Artnr)
                        .Append(" ")
                        .Append(t.Quantity.ToString(CultureInfo.InvariantCulture));
                }
            }
            else
            {
                sb.Append(" 0 totalizers");
            }
            return sb.ToString();
        }
    }
}
