/*
 * Creates TotalizerManager instances and tracks the ones still running in a shared list. Each new
 * manager is added under a lock on that list and its Finished event is hooked. When a manager
 * finishes it is removed, and once the list is empty the manager-level Finished event is raised.
 * Cancel cancels tracked managers one at a time and can spare one of them.
 */
using System;
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Core.PPCC;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Messsystem
{
    public class GlobalTotalizerManager
    {
        private readonly IWorkContext _workContext;

        public event EventHandler<EventArgs> Finished;

        public List<TotalizerManager> Instances = new List<TotalizerManager>();

        public GlobalTotalizerManager(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>
        /// Short form that requests active totalizers and keeps the support check, so it may return
        /// null.
        /// </summary>
        public TotalizerManager Create(TotalizerType totalizerType, int? extID)
        {
            return Create(GetTotalizersType.ActiveTotalizers, totalizerType, extID, false);
        }

        public TotalizerManager Create(GetTotalizersType getTotalizersType, TotalizerType totalizerType, int? extID, bool force)
        {
            // Without force, null tells the caller that the register does not support totalizer
            // requests.
            if (!force && !_workContext.DB.PPCCManage.AreTotalizerRequestsSupported())
            {
                return null;
            }
            var totalizerManager = new TotalizerManager(_workContext, getTotalizersType, totalizerType, extID);
            RegisterNewTotalizerManager(totalizerManager);
            return totalizerManager;
        }

        private void RegisterNewTotalizerManager(TotalizerManager totalizerManager)
        {
            lock (Instances)
            {
                Instances.Add(totalizerManager);
            }
            totalizerManager.Finished += TotalizerManagerOnFinished;
        }

        /// <summary>
        /// Builds a new manager from an existing one and tracks it like any other; the source stays
        /// in the list.
        /// </summary>
        public TotalizerManager Create(TotalizerManager totalizerManager)
        {
            var newTotalizerManager = new TotalizerManager(totalizerManager);
            RegisterNewTotalizerManager(newTotalizerManager);
            return newTotalizerManager;
        }

        private void TotalizerManagerOnFinished(object sender, EventArgs eventArgs)
        {
            var target = (sender as TotalizerManager);
            int remaining;
            lock (Instances)
            {
                Instances.Remove(target);
                remaining = Instances.Count;
            }
            // Finished is raised with the last finishing manager as sender, and again each time
            // the list later drains to empty.
            if (remaining == 0)
            {
                Finished?.Invoke(sender, eventArgs);
            }
        }

        public void Cancel(TotalizerManager instanceThatShouldNotBeCanceled = null)
        {
            // Each pass picks the first tracked manager, or the second if the first is the spared
            // one, cancels it outside the lock, and stops when none is left to pick; progress
            // depends on a cancelled manager leaving the list through its Finished handler.
            while (true)
            {
                TotalizerManager tm;
                lock (Instances)
                {
                    tm = (Instances.Count > 0) ? Instances[0] : null;
                    if (tm == instanceThatShouldNotBeCanceled)
                    {
                        tm = (Instances.Count > 1) ? Instances[1] : null;
                    }
                }
                if (tm == null)
                {
                    break;
                }
                tm.Cancel();
            }
        }
    }
}
