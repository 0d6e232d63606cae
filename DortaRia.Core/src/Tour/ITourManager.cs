/*
 * Central tour contract. It exposes the parts of a tour as typed properties from ArtUmw to
 * BestellList, plus the tour id and working mode. It drives starting, inventory, breaks, closing,
 * printing and data sending, and GUI returns the matching ITourGUI.
 */
using System;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.Work;

namespace DortaRia.Core.Tour
{
    public interface ITourManager
    {
        TourArticleUmw ArtUmw { get; }

        TourBestellung Bestellung { get; }

        TourData Details { get; }

        TourBeladung Beladung { get; }

        TourStructure Struktur { get; }

        TourZusatzfelder ZFelder { get; }

        TourInventur Inventur { get; }

        TourBestellArticles BestellList { get; }

        bool DataAvailableForExport { get; set; }

        /// <summary>
        /// Spiegelt immer die aktuelle Information der Tour ID der aktuellen Tour wieder.
        /// </summary>
        int TourID { get; }

        workingModeTyp TourWorkingMode { get; }

        void LoadLoadlocation(bool showNextView = true);

        void tmStart(bool showNextView = true);

        /// <summary>
        /// Overload of tmStart that adds formPos; showNextView defaults to true here, in the other
        /// overload and in LoadLoadlocation.
        /// </summary>
        void tmStart(int formPos, bool showNextView = true);

        void StartInventur();

        /// <summary>
        /// The tour id is passed in rather than taken from TourID, and sysAutomatic defaults to
        /// false.
        /// </summary>
        bool tmCloseActiveTour(int tourID, bool sysAutomatic = false);

        /// <summary>
        /// newKMStand is an out parameter, so an implementation must assign it on every path that
        /// returns, including when it returns false.
        /// </summary>
        bool ShowDialogsAndViewsForClosingTour(bool closedByServer, int tourID, out decimal newKMStand);
        void PrintOnTourClose();

        void PrintBestellung();
        void PrintTour(PrintSelect printSelect, MessageID messageID);

        /// <summary>
        /// The text goes in as a title string with an optional message defaulting to null, where
        /// the other overload takes a MessageID.
        /// </summary>
        void PrintTour(PrintSelect printSelect, string title, string message = null);

        bool tmShow_BestellungErfuellt_PrinterMenu(bool alwaysShowPrinterForm, bool dontPrint = false);

        bool ShowTourToBeContinued(bool reShow);

        void tmArticleInfo(Action<BestellData> automaticMode, int artID, int tankID);

        void LoadTourData();

        bool NewCustomerActiv();

        void Break();
        void BreakAndReturnToTour();

        void SendDataIfNeeded();
        void ControllUnsavedNewRows();

        bool HasInProgressTour();

        ITourGUI GUI { get; }
    }
}
