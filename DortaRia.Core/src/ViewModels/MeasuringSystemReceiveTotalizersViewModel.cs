using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Reads the registers' totalizers (the running meter count per register and product) and
    /// compares them with the ones taken at the end of the last OSR order: each difference is a
    /// delivery not yet accounted for, as a register delivery line (TourMSData).
    /// </summary>
    internal class MeasuringSystemReceiveTotalizersViewModel : MeasuringSystemTransferViewModel, IMeasuringSystemReceiveTotalizersViewModel
    {
        private const int TotalizerTimeoutMilliseconds = 60000;

        private List<Totalizer> _currentTotalizers = new List<Totalizer>();
        private bool _loadingVisible;

        public MeasuringSystemReceiveTotalizersViewModel(IWorkContext workContext, List<SetMeasurementSystem> registers)
            : base(workContext, true, registers)
        {
        }

        public List<TourMSData> AllReceivedOrders { get; set; } = new List<TourMSData>();

        public IEnumerable<TourMSData> VisibleReceivedOrders => AllReceivedOrders;

        public bool LoadingVisible
        {
            get => _loadingVisible;
            private set
            {
                _loadingVisible = value;
                OnPropertyChanged(nameof(LoadingVisible));
            }
        }

        public bool RequiresCompartmentData => false;

        /// <summary>
        /// Totalizers cover every product of a register, so no order is given to them.
        /// </summary>
        public void SetOrders(MSBestellungen msOrderVorgabe, int bestellID, int orderPos)
        {
        }

        /// <summary>
        /// Asks every configured register for its totalizers and waits for the answers (or the
        /// timeout); a register that does not answer contributes none.
        /// </summary>
        public void ReadTotalizers()
        {
            LoadingVisible = true;
            try
            {
                var manager = WaitingForRegisterData.RequestTotalizersAndWaitUntilFinished(WorkContext, GetTotalizersType.Current, Cancel,
                    TotalizerTimeoutMilliseconds);
                _currentTotalizers = manager?.RequestedTotalizers ?? new List<Totalizer>();
            }
            finally
            {
                LoadingVisible = false;
            }
        }

        /// <summary>
        /// The quantity each register delivered per product since the last totalizers; a product
        /// without earlier totalizers or without change gives no line.
        /// </summary>
        public List<TourMSData> GetTotalizerDifferences(out List<Totalizer> lastTotalizers)
        {
            lastTotalizers = WorkContext.Osr?.EndTotalizersOfLastOsrOrder ?? new List<Totalizer>();
            var differences = new List<TourMSData>();
            foreach (var current in _currentTotalizers)
            {
                var last = lastTotalizers.FirstOrDefault(t => t.MSysID == current.MSysID && t.Artnr == current.Artnr);
                if (last == null || current.Quantity == last.Quantity)
                {
                    continue;
                }
                differences.Add(new TourMSData
                {
                    RegisterId = current.MSysID,
                    ArtID = current.ArtikelID ?? 0,
                    MSMenge = current.Quantity - last.Quantity
                });
            }
            AllReceivedOrders = differences;
            OnPropertyChanged(nameof(VisibleReceivedOrders));
            return differences;
        }
    }
}
