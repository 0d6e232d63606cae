/*
 * Reads totalizers from a register into a list supplied by the caller and reports the outcome once
 * the task has ended. When the status means ended, the handler first drops entries that never got
 * a register reply, then sends the filtered list together with the Error flag.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskGetTotalizers : TaskMSysBase, ITaskMeasuringSystem
    {
        public TaskGetTotalizers(GetTotalizersType getTotalizersType,
                                 List<Totalizer> totalizers, int mSysID) : base(mSysID)
        {
            GetTotalizersType = getTotalizersType;
            Totalizers = totalizers;

            this.StatusChanged += delegate(object sender, int status)
            {
                var task = (TaskGetTotalizers)sender;

                if (Ended)
                {
                    // Totalizers is the caller's own List instance, so the caller's list is
                    // filtered in place.
                    RemoveTotalizersWithoutReplyFromRegister(Totalizers);
                    EventManager.SendEvent(new EventMeasuringSystemGetTotalizersResult(task.TaskID, mSysID,
                        Totalizers, Error));
                }
            };
        }

        private void RemoveTotalizersWithoutReplyFromRegister(List<Totalizer> totalizers)
        {
            // The loop walks backwards so RemoveAt doesn't shift entries not yet visited. For
            // example, reply dates [set, MinValue, set] leave the first and third entries.
            for (int i = totalizers.Count - 1; i >= 0; i--)
            {
                if (totalizers[i].RegisterReplyDate == DateTime.MinValue)
                    totalizers.RemoveAt(i);
            }
        }

        public GetTotalizersType GetTotalizersType { get; }

        public List<Totalizer> Totalizers { get; }
    }
}
