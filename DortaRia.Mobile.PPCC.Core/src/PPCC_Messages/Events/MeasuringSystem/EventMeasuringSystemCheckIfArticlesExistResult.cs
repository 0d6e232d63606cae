using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Result of an article check; it always counts as ended and never as an error, even when
    /// articles are missing.
    /// </summary>
    public class EventMeasuringSystemCheckIfArticlesExistResult :PpccEventAboutMSysTask   
    {
        /// <summary>
        /// Original Dictionary where the articleName is the key (when a 2 article of same name is send, only 1 will remain, not important after successful run,
        /// but good to know if an article list is tested against currently)
        /// but at the time when this event was thrown, it was a string[], so we'll continue string[]
        /// Also, index matches the request index in task.
        /// So index 1 is article "1234" containing "Cola" (e.g. for Coca Cola)
        /// </summary>
        public ArticleCheck[] ArticleChecks { get; set; }

        /// <summary>
        /// Index i of articleChecks matches index i of the request in the task.
        /// </summary>
        public EventMeasuringSystemCheckIfArticlesExistResult(int taskId, ArticleCheck[] articleChecks, int mSysId) : base(taskId, mSysId)
        {
            ArticleChecks = articleChecks;
        }

        public EventMeasuringSystemCheckIfArticlesExistResult() : base() { }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Check Art. Res. (register ID " + MSysId + "): ");
            // Throws when ArticleChecks is null, as the parameterless constructor leaves it.
            foreach (ArticleCheck ac in ArticleChecks)
            {
                sb.Append(ac.ArticleId);
                sb.Append("-");
                sb.Append(ac.Result);
                sb.Append("; ");
            }

            return sb.ToString();
        }

		public override bool Ended => true;

		public override bool Error => false;
	}
}
