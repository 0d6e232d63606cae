/*
 * Reports progress while articles are checked against a register, carrying the task status plus
 * the index of the article being tested and the total. ToString shows them as a fraction, so index
 * 3 with max 10 prints as "3/10".
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class EventMeasuringSystemCheckIfArticlesExist : PpccEventAboutMSysTaskWithStatus
    {
        public int ArticleTestIndex { get; set; }

        public int MaxArticle { get; set; }

        public EventMeasuringSystemCheckIfArticlesExist(int taskId, TaskMeasuringSystemStatus status, int articleTestIndex, int maxArticle, int mSysId) : base(taskId, mSysId, status)
        {
            ArticleTestIndex = articleTestIndex;
            MaxArticle = maxArticle;
        }

        public EventMeasuringSystemCheckIfArticlesExist() : base() { }

        public override String ToString()
        {
            return "Check Articles " + TaskId.ToString() + " (register ID " + MSysId.ToString() + "): " + Status.ToString() + ": " + ArticleTestIndex.ToString() + "/" + MaxArticle.ToString();
        }
    }
}
