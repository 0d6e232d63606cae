/*
 * Collects totalizer readings for one register order and stores them against the Messdaten rows
 * created for that order. CaptureTotalizers first uses the start and end totalizers carried in the
 * order. Otherwise, if the register supports article-based presetting, it asks a TotalizerManager
 * for one totalizer per product and handles the result in an event handler.
 * ProcessCapturedTotalizers groups the readings by product ReceiptID into CapturedTotalizers.
 * CapturedTotalizers and NewRegisterDataForOrder may be set in either order; each setter calls
 * CompleteTask, which saves once both hold entries, and after that any further assignment throws.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    public class CaptureTotalizersForOrderTask
    {
        private Dictionary<string, List<TotalizerData>> _capturedTotalizers;
        private List<Messdaten> _newRegisterDataForOrder;

        /// <summary>
        /// Guards both setters and the CompleteTask call they make, so the save runs at most once
        /// and a set after completion throws.
        /// </summary>
        private readonly object _lock = new object();
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Set by CompleteTask after both inputs were non-empty and the store loop ran; from then
        /// on both setters reject new values.
        /// </summary>
        private bool _isCompleted;

        public Order Order { get; }

        public Dictionary<string, List<TotalizerData>> CapturedTotalizers
        {
            get => _capturedTotalizers;
            // Private, so only ProcessCapturedTotalizers assigns it; a null or empty value is
            // stored without attempting completion.
            private set
            {
                lock (_lock)
                {
                    if (_isCompleted)
                    {
                        throw new InvalidOperationException("Task completed already");
                    }
                    _capturedTotalizers = value;
                    if ((value?.Count ?? 0) > 0)
                    {
                        CompleteTask();
                    }
                }
            }
        }

        public List<Messdaten> NewRegisterDataForOrder
        {
            get => _newRegisterDataForOrder;
            // May arrive before or after CapturedTotalizers, because whichever non-empty
            // assignment comes second triggers the save.
            set
            {
                lock (_lock)
                {
                    if (_isCompleted)
                    {
                        throw new InvalidOperationException("Task completed already");
                    }
                    _newRegisterDataForOrder = value;
                    if ((value?.Count ?? 0) > 0)
                    {
                        CompleteTask();
                    }
                }
            }
        }

        public CaptureTotalizersForOrderTask(Order order, IWorkContext workContext)
        {
            Order = order;
            _workContext = workContext;
        }

        /// <summary>
        /// Returns without capturing anything when the register lacks article-based presetting; in
        /// the request case the result is handled in the RequestedTotalizersFinished handler.
        /// </summary>
        public void CaptureTotalizers()
        {
            var totalizers = new List<Totalizer>();

            // Zuerst: Triviale Fälle prüfen (Start/Ende eines Belegs)
            if (Order.StartTotalizers?.Count > 0)
            {
                totalizers.AddRange(Order.StartTotalizers);
            }
            if (Order.EndTotalizers?.Count > 0)
            {
                totalizers.AddRange(Order.EndTotalizers);
            }
            // Start and end totalizers from the order are combined into one list, and when any
            // exist no register request is made.
            if (totalizers.Count > 0)
            {
                ProcessCapturedTotalizers(totalizers);
                return;
            }

            // Zweitens: Prüfen ob Registerstände unterstützt werden
            var ppccManage = _workContext.DB.PPCCManage;
            if (!ppccManage.HasRegisterFeature(Order.MSysId, RegisterFeature.HasArticleBasedPresetting))
            {
                // Wenn nicht, gibt es nichts zu tun
                return;
            }

            // Nicht-Artikelbasierte Zähler müssen nicht zusätzlich erhoben werden
            var articleTotalizerRequests = Order.Products
                .Select(product => new Totalizer { MSysID = Order.MSysId, Artnr = product.MSysArticleId })
                .ToList();

            // Abschließend die wenigen artikelbasierten Zähler holen, die nicht im Beleg übertragen wurden
            if (articleTotalizerRequests.Count > 0)
            {
                // force: true skips the AreTotalizerRequestsSupported check in
                // GlobalTotalizerManager.Create, so a manager is returned here.
                var instance = _workContext.GlobalTotalizerManager.Create(
                    GetTotalizersType.AfterPreset,
                    Common.DB.Enums.TotalizerType.RegistrationData,
                    extID: null,
                    force: true);
                // The handler casts the sender back to TotalizerManager; if the cast fails, null
                // is passed and ProcessCapturedTotalizers returns without effect.
                instance.RequestedTotalizersFinished += (sender, _) =>
                {
                    ProcessCapturedTotalizers((sender as TotalizerManager)?.RequestedTotalizers);
                };
                instance.RequestTotalizersAndProcessResults(articleTotalizerRequests);
            }
        }

        private void ProcessCapturedTotalizers(List<Totalizer> totalizers)
        {
            if ((totalizers?.Count ?? 0) <= 0)
            {
                return;
            }

            var convertedTotalizers = new Dictionary<string, List<TotalizerData>>();

            // A single-product order whose totalizers all lack an article number gets all of them
            // under that product's ReceiptID. For example, one product with start and end
            // totalizers that have an empty Artnr puts both under its ReceiptID.
            if (Order.Products.Length == 1 && totalizers.All(a => string.IsNullOrEmpty(a.Artnr)))
            {
                convertedTotalizers[Order.Products.First().ReceiptID] = TotalizerConversion.ToTotalizerDataList(totalizers);
            }
            else
            {
                foreach (var product in Order.Products)
                {
                    var productTotalizers = totalizers
                        .Where(a => a.Artnr == product.MSysArticleId)
                        .ToList();
                    // Products with no matching Artnr are logged and skipped, so the dictionary
                    // may hold fewer entries than the order has products.
                    if (productTotalizers.Count <= 0)
                    {
                        Log.Error(new InvalidOperationException($"{nameof(ProcessCapturedTotalizers)}: No totalizers captured for product"),
                            new Dictionary<string, string>
                            {
                                { "Product name", product.ArticleName },
                                { "Register product id (MSysArticleId)", product.MSysArticleId },
                                { "Receipt id", product.ReceiptID },
                            });
                        continue;
                    }

                    convertedTotalizers[product.ReceiptID] = TotalizerConversion.ToTotalizerDataList(productTotalizers);
                }
            }

            // Assign/complete the task
            if (convertedTotalizers.Count > 0)
            {
                // Assigning through the setter rather than the field is what can trigger
                // CompleteTask; an empty result leaves the property untouched.
                CapturedTotalizers = convertedTotalizers;
            }
        }

        private void CompleteTask()
        {
            // Does nothing until both inputs have at least one entry; the setter that supplies the
            // second one causes the save.
            if ((CapturedTotalizers?.Count ?? 0) <= 0 ||
                (NewRegisterDataForOrder?.Count ?? 0) <= 0)
            {
                return;
            }

            var totalizerDB = new TotalizerDB(_workContext.DB);
            var usedDataKeys = new List<string>();
            var unusedMessdatenIds = new List<int>();

            foreach (var messDaten in NewRegisterDataForOrder)
            {
                // A null ID becomes 0, both for storing and in the unused-ID log.
                var messdatenID = messDaten.ID ?? 0;
                // Messdaten rows are matched to totalizer groups by ReceiptID; rows without
                // captured totalizers are only noted for the error log.
                if (!CapturedTotalizers.TryGetValue(messDaten.ReceiptID, out var capturedTotalizers))
                {
                    unusedMessdatenIds.Add(messdatenID);
                    continue;
                }

                totalizerDB.Store(
                    capturedTotalizers,
                    _workContext.DB.gpsDB.SessID,
                    Common.DB.Enums.TotalizerType.RegistrationData,
                    messdatenID);
                usedDataKeys.Add(messDaten.ReceiptID);
            }
            // Completion is marked even if some or all rows were unmatched, so a later setter call
            // throws instead of retrying.
            _isCompleted = true;

            // Totalizer groups whose ReceiptID matched no row were never saved. With captured keys
            // A and B and rows only for A, B is left and is logged together with the unused row
            // IDs.
            var unmatchedDataKeys = CapturedTotalizers.Keys
                .Except(usedDataKeys)
                .ToList();

            if (unmatchedDataKeys.Count <= 0)
            {
                return;
            }

            Log.Error(new InvalidOperationException($"{nameof(CompleteTask)}: Unable to determine the correct {nameof(Messdaten)}.id for saving one or more totalizers."),
                new Dictionary<string, string>
                {
                    { "Unsaved totalizer count", unmatchedDataKeys.Count.ToString() },
                    { "Unused new Messdaten.ids", string.Join(", ", unusedMessdatenIds) },
                });
        }
    }
}
