/*
 * Tour screen contract with info and detail refresh hooks, and calls that ITourManager exposes
 * through its GUI property. The working mode is read through TourWorkingMode and written through
 * the set-only SetWorkingMode.
 */
using DortaRia.Core.DispoInfo;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Work;

namespace DortaRia.Core.Tour
{
    public interface ITourGUI
    {
        ITourInfoRefresh RefeshInfo { get; }
        ITourDetailRefresh RefeshDetail { get; }
        workingModeTyp TourWorkingMode { get; }
        workingModeTyp SetWorkingMode { set; }

        void tmArtSearchForward(VerkTempLine tempLine);
        void BeladungZeiteintrag(int tourID, int tourBeladeID, int ankunftGPSInfoID);
        void tmPrintBestellungSofortNachKundencheckIfEnabled();
        void RefreshLagerStand(Article selectArt, bool isDelete = false);
        /// <summary>
        /// closeViewModel is passed in as an Action for the implementation to invoke.
        /// </summary>
        void OpenOrderProductViewOrCloseWaypoint(System.Action closeViewModel);
    }
}
