/*
 * Holds the tours shown in the tour list and marks one of them as closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.MultiplatformClasses
{
    [Serializable]
    public class TourInfoRefresh : ITourInfoRefresh
    {
        /// <summary>
        /// Unknown tour IDs are ignored; the state change runs on the UI thread and clears any
        /// pending close and its undo action.
        /// </summary>
        public void TourClose(int tourID)
        {
            var tour = TourList.FirstOrDefault(t => t.Id == tourID);
            if (tour != null)
            {
                UI.RunOnUiThread(() =>
                {
                    tour.State = TourVisualState.Closed;
                    tour.UndoCloseAction = null;
                    tour.ClosePending = false;
                });
            }
        }

        public List<ViewContracts.Data.Tour> TourList { get; set; } = new List<ViewContracts.Data.Tour>();
    }
}
