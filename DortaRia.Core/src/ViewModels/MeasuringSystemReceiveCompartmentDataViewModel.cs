/*
 * Extends the order receive with compartment data. ReadCompartmentData first queues one order per
 * register. Each order names the source compartment, its vehicle and stock, and the article looked
 * up by the compartment's product. It then runs the inherited ReadOrders, so every finished-order
 * event reaches two handlers: the base one stores the deliveries, and this class's own handler
 * collects positive stock changes as loadings. GetGravityDrops hands out the base class's taken
 * lines and GetLoadings a copy of the loadings. Dispose detaches the handler added here before the
 * base detaches its own.
 */
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.Messsystem.CompartmentData;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Receives what the registers measure of a transfer out of a compartment: each register is told the compartment
    /// it draws from, its deliveries are listed as the order receive lists them (the gravity drops, with the register's
    /// receipt) and what it reports loaded into compartments is kept as loadings.
    /// </summary>
    public class MeasuringSystemReceiveCompartmentDataViewModel : MeasuringSystemReceiveOrderViewModel, IMeasuringSystemReceiveCompartmentDataViewModel
    {
        private readonly Compartment _source;
        /// <summary>
        /// Filled on the event's thread and read from the view, so every access takes a lock on the
        /// list itself.
        /// </summary>
        private readonly List<CompartmentLoading> _loadings = new List<CompartmentLoading>();

        public MeasuringSystemReceiveCompartmentDataViewModel(IWorkContext workContext, List<SetMeasurementSystem> registers, Compartment source)
            : base(workContext, registers)
        {
            _source = source;
        }

        /// <summary>
        /// The handle of the finished-order event; this class's handler listens on it alongside the
        /// base class's handler.
        /// </summary>
        private PpccEventHandle<EventMeasuringSystemOrderFinished> Finished => WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemOrderFinished>();

        /// <summary>Tells the registers the compartment and its product, then asks them for what they measured.</summary>
        public void ReadCompartmentData()
        {
            // A missing article leaves number, name and unit null in the order, through the
            // null-conditional reads below.
            var article = new ArtikelDB().GetArtikelDetails(_source.ProductId);
            // Attached before the orders go out, so an answer arriving during the loop still
            // reaches the handler.
            Finished.Received += OrderFinished;
            foreach (var register in Registers)
                WorkContext.DB.PPCCManage.AddOrder(new Order
                {
                    MSysId = register.Register.Id,
                    Products = new[]
                    {
                        new Product
                        {
                            MSysArticleId = article?.Nr, ArticleName = article?.Bezeichnung, UnitsOfMeasurement = article?.MengeEinheit,
                            Compartments = new List<RegisterCompartment>
                            {
                                new RegisterCompartment { MSysID = register.Register.Id, VehicleID = _source.VehicleId, CompartmentID = _source.Id, Artnr = article?.Nr, Stock = _source.CompartmentQuantity },
                            },
                        },
                    },
                });
            // Attaches the base handler and asks each register for its delivery data; the loadings
            // arrive later, through OrderFinished.
            ReadOrders();
        }

        public List<CompartmentLoading> GetLoadings()
        {
            // Returns a copy, so the caller can enumerate it while events keep adding.
            lock (_loadings)
                return _loadings.ToList();
        }

        /// <summary>
        /// Only lines still taken: lines removed by RemoveItem are left out, lines put back by
        /// IncludeItem are in.
        /// </summary>
        public List<TourMSData> GetGravityDrops() => ReceivedOrders.ToList();

        private void OrderFinished(object sender, PpccEventArgs<EventMeasuringSystemOrderFinished> e)
        {
            // Only compartments whose stock rose become loadings: StockChange 0 or -120 is
            // skipped, 350 gives a loading of 350. A missing product or compartment list counts as
            // empty.
            lock (_loadings)
                _loadings.AddRange(from product in e.PpccEvent.Order?.Products ?? new Product[0]
                                   from compartment in product.Compartments ?? new List<RegisterCompartment>()
                                   where compartment.StockChange > 0
                                   select new CompartmentLoading { VehicleId = compartment.VehicleID, CompartmentId = compartment.CompartmentID, Artnr = compartment.Artnr, Quantity = compartment.StockChange });
        }

        public override void Dispose()
        {
            // Detaches only this class's handler; the base Dispose detaches its own.
            Finished.Received -= OrderFinished;
            base.Dispose();
        }
    }
}
