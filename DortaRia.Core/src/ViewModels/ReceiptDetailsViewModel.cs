/*
 * Shows one stored receipt and lets the user cancel or reprint it. The constructor takes the
 * receipt from the work context's non-serialized view parameters and prepares its signature text.
 * CancelSale and Reprint each build the old sale IDs and a ReprintOrStornoData, then call
 * CancelOrReprintReceipt. That method loads the stored sale into the shared TempVerkauf, prints it
 * or books the stock back, records the new print or cancel state, and finally empties TempVerkauf
 * again. Any TourPosition view parameter is removed for the duration of the call and put back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Compartments;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.Print;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Helper;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewModels
{
    public class ReceiptDetailsViewModel : DortaRiaBaseViewModel, IReceiptDetailsViewModel
    {
        private readonly IWorkContext _wc;

        public Receipt? Receipt { get; set; }
        public string? ReceiptSignatureString { get; set; }
        /// <summary>
        /// Read from the settings on every access; when true, CancelSale returns without doing
        /// anything.
        /// </summary>
        public bool IsReceiptCancellationDisabled
        {
            get
            {
                return _wc.DB.svz.DisableCancellationOfReceipts;
            }
        }

        public ReceiptDetailsViewModel() : base()
        {
            // When no work context is available, construction stops here and Receipt stays null.
            if (!UI.IsWorkContextInitialized(out _wc))
            { 
                return;
            }

            // The caller must place the receipt in the non-serialized view parameters before
            // creating this view model; without it the constructor throws.
            if(_wc.ViewParametersNotSerialized.TryGetValue(ViewParameterNotSerialized.Receipt, out var viewParameterObject))
            {
                Receipt = (Receipt)viewParameterObject;

                if(_wc.DB.svz.HidePrices == DortaRia.Core.FVDB.DBEnum.HidePrices.AlwaysOnScreenNeverOnPrintOut)
                {
                    // Don't show full and empty containers in a row when HidePrices.AlwaysOnScreenNeverOnPrintOut is enabled to avoid wrong price distribution and therefore revealing the prices
                    DortaRia.Core.Work.Helper.ProductListHelper.GroupFullAndEmptyProductsIfPossible(Receipt.Articles);
                }
            }
            else
            {
                throw new Exception("Receipt view parameter not found!");
            }

            // The base32 text is only built when signature bytes exist; otherwise
            // ReceiptSignatureString stays null.
            if (Receipt.ReceiptSignature?.Signature != null)
            {
                this.ReceiptSignatureString = Receipt.ReceiptSignature.GetSignatureBase32String(true);
            }
        }

        /// <summary>
        /// The checks run in order: cancelling disabled, an open sale in TempVerkauf, then a
        /// missing receipt. Only after the user confirms is IsStorno set. CancelOrReprintReceipt
        /// clears it again if the printout fails. A receipt that was never printed is cancelled
        /// without a printout, but its stock is still booked back.
        /// </summary>
        public void CancelSale()
        {
            if (IsReceiptCancellationDisabled)
            {
                return;
            }

            // TempVerkauf is the shared working sale, and CancelOrReprintReceipt resets it. An
            // open sale would be overwritten, so the action is refused.
            if (_wc.TempVerkauf.IsInUse())
            {
                FVMsgBox.ShowMsg(TextMsgNg.ReceiptManagement_ErrorCloseSale, TextMsgNg.ReceiptManagement_Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            if(Receipt == null)
            {
                return;
            }

            var result = FVMsgBox.ShowMsg(TextMsgNg.Dialog_receipt_cancelBody, TextMsgNg.Dialog_receipt_cancelTitle, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                FirmenListe firmenListe = FvRegistry.Resolve<FirmenListe>();

                var newSaleId = Receipt.SaleID;
                // int.Parse throws a FormatException when ReceiptNr is not a plain integer.
                var receiptNumber = int.Parse(this.Receipt.ReceiptNr);
                BereichsTyp receiptType = (BereichsTyp)Receipt.ReceiptTyp;

                // Create ID/document number
                VerkaufIDBelegNr oldIDs = new VerkaufIDBelegNr(firmenListe.GetFirma(Receipt.FirmID), receiptType, receiptNumber, newSaleId);

                var printOrStornoData = new ReprintOrStornoData(oldIDs, VerkaufStornoKZ.Storno, printStartTyp.storno);
                this.Receipt.IsStorno = true;
                CancelOrReprintReceipt(printOrStornoData, saleCancelled: true, doPrint: this.Receipt.IsPrinted);
            }
        }

        /// <summary>
        /// Chooses the cancel flag and the print start type from the receipt state, then prints
        /// without booking a cancellation.
        /// </summary>
        public void Reprint()
        {
            if (_wc.TempVerkauf.IsInUse())
            {
                FVMsgBox.ShowMsg(TextMsgNg.ReceiptManagement_ErrorCloseSale, TextMsgNg.ReceiptManagement_Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Receipt == null)
            {
                return;
            }

            var newSaleId = Receipt.SaleID;
            var receiptNumber = int.Parse(this.Receipt.ReceiptNr);
            BereichsTyp receiptType = (BereichsTyp)Receipt.ReceiptTyp;

            FirmenListe firmenListe = FvRegistry.Resolve<FirmenListe>();

            // Create ID/document number
            var oldIDs = new VerkaufIDBelegNr(firmenListe.GetFirma(Receipt.FirmID), receiptType, receiptNumber, newSaleId);

            // Construct printOrStornoData data

            VerkaufStornoKZ isStorno = VerkaufStornoKZ.noStorno;
            if (Receipt.IsStorno) { isStorno = VerkaufStornoKZ.Storno; }

            printStartTyp printStartTyp = printStartTyp.wiederholung;

            // For example, a receipt that is neither printed nor cancelled gets erstdruck. A
            // printed one gets wiederholung. A cancelled one gets the Storno flag with
            // wiederholung.
            if(!Receipt.IsPrinted && !Receipt.IsStorno)
            {
                printStartTyp = printStartTyp.erstdruck;
            }
            var printOrStornoData = new ReprintOrStornoData(oldIDs, isStorno, printStartTyp);

            CancelOrReprintReceipt(printOrStornoData, saleCancelled: false, doPrint: true);
        }

        /// <summary>
        /// The previous TourPosition is kept in a local so the finally block can restore it, even
        /// when loading or printing throws.
        /// </summary>
        private void CancelOrReprintReceipt(ReprintOrStornoData reprintOrStornoData, bool saleCancelled, bool doPrint)
        {
            // Positions might already be finished by selecting them on summary page, so it must be removed otherwise the existing one is reused by mistake
            var previousTourPosition = ViewParameterHelpers.GetViewParameterOrDefault<TourPosition>(_wc, ViewParameter.TourPosition);
            if (previousTourPosition != null)
            {
                _wc.ViewParameters.Remove(ViewParameter.TourPosition);
            }

            try
            {
                // Resetting before setting the IDs keeps rows from an earlier sale out of the
                // recovered one.
                _wc.TempVerkauf.resetData();
                _wc.TempVerkauf.SetVerkaufIDs(reprintOrStornoData.OldIDs);

                VerkaufData verkAuf;
                // Refills TempVerkauf from the stored sale with these IDs and returns its header
                // data in verkAuf, which is used for document type, tour and printing.
                _wc.DB.dbVerkauf.GenerateTempVerkRecovery(_wc.TempVerkauf, out verkAuf);

                // Load compartments which are used for printing
                _wc.CompartmentInfoAtTourPositionStart = CompartmentDb.LoadInventoryCompartments();

                BelegTyp bType = verkAuf.Belegtyp;
                VerkaufIDBelegNr verkID;
                PrintPrinted printingResult;

                // When printing, ReprintReceipt does the negation for a cancellation itself and
                // may change bType. Without printing, the old IDs are kept and the result counts
                // as printed, so the state update below still runs.
                if (doPrint)
                {
                    printingResult = ReprintReceipt(reprintOrStornoData, verkAuf, ref bType, out verkID);
                }
                else
                {
                    verkID = reprintOrStornoData.OldIDs;
                    printingResult = PrintPrinted.printed;

                    // Without a printout the quantities are still reversed and booked, so the stock is restored.
                    if (reprintOrStornoData.StartDruck == printStartTyp.storno)
                    {
                        NegateTempSaleQuantities();
                        PrintSaleHelper.BookStock(_wc, _wc.TempVerkauf, verkID.VerkaufID, verkAuf.TourID, LadungTyp.CancelSale, null);
                    }
                }

                // Only a printed result, or the no-print path, updates the database and the
                // receipt flags. A failed print leaves the stored sale untouched.
                if (printingResult == PrintPrinted.printed)
                {
                    // needed to reduce stock of exchangable article which is not shown in positions list
                    _wc.TempVerkauf.ErsatzArtikelAusbuchen(null);

                    // The cancel flag is passed only when the start type is storno. The printed
                    // flag and print marker follow doPrint, so a cancellation without printout is
                    // stored as not printed.
                    _wc.DB.dbVerkauf.SetVerkaufPrintStorno(verkID.DruckVersion, bType, reprintOrStornoData.OldIDs, reprintOrStornoData.StartDruck == printStartTyp.storno, VerkaufStornoKZ.old, doPrint, doPrint ? VerkaufDruckKZ.printed : VerkaufDruckKZ.notPrinted, doPrint);

                    // ReprintReceipt sets OldStornoKZ to Storno for a cancellation printout, so
                    // this reflects the cancellation on the detail page.
                    if (reprintOrStornoData.OldStornoKZ == VerkaufStornoKZ.Storno)
                    {
                        this.Receipt.IsStorno = true;
                    }
                    this.Receipt.IsPrinted = doPrint;
                }
                else if (saleCancelled)
                {
                    // Print wasn't successful so reset IsStorno flag for detail page
                    this.Receipt.IsStorno = false;
                }
            }
            finally
            {
                // ReprintReceipt switches to the customer culture, so the normal culture is
                // reloaded only when printing took place.
                if (doPrint)
                {
                    CultureInfoLoader.LoadNormalCultureInfo(_wc);
                }

                // Runs even after an exception, so TempVerkauf is always left empty for the next
                // sale.
                _wc.TempVerkauf.resetData();

                if (previousTourPosition != null)
                {
                    // Restore previous TourPosition view parameter
                    _wc.ViewParameters[ViewParameter.TourPosition] = previousTourPosition;
                }
            }
        }

        /// <summary>
        /// Flips the sign of Menge and Menge_Mehr in every row (for example 3 becomes -3) and of
        /// every compartment QuantityChange. Applying it twice would restore the original values,
        /// so each path calls it at most once.
        /// </summary>
        private void NegateTempSaleQuantities()
        {
            var lagerstandsView = FvRegistry.Resolve<LagerstandsView>();
            for (int i = 0; i < _wc.TempVerkauf.Verkauf.Rows.Count; i++)
            {
                _wc.TempVerkauf.Verkauf.Rows[i][(int)TONr.Menge] = (decimal)_wc.TempVerkauf.Verkauf.Rows[i][(int)TONr.Menge] * -1.0m;
                _wc.TempVerkauf.Verkauf.Rows[i][(int)TONr.Menge_Mehr] = (decimal)_wc.TempVerkauf.Verkauf.Rows[i][(int)TONr.Menge_Mehr] * -1.0m;
                lagerstandsView.ToggleSprayFillInfoIfExisting((int)_wc.TempVerkauf.Verkauf.Rows[i][(int)TONr.ArtID], true);
            }

            foreach (ArticleVerkaufInfo artVerkInfo in _wc.TempVerkauf.ArtVerkInfo.Values)
            {
                if (artVerkInfo.Compartments != null)
                {
                    foreach (CompartmentAdjustment compAdj in artVerkInfo.Compartments)
                    {
                        compAdj.QuantityChange *= decimal.MinusOne;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the stored receipt data the printer needs, negates the values for a
        /// cancellation, and hands everything to PrintSaleHelper.StartPrinter. belegTyp is passed
        /// on by ref, and the caller stores the resulting value.
        /// </summary>
        private PrintPrinted ReprintReceipt(ReprintOrStornoData reprintOrStornoData, VerkaufData verkauf, ref BelegTyp belegTyp, out VerkaufIDBelegNr hauptVerkID)
        {
            string signatureString = null;

            decimal? nettoWert = default;
            string nettoBelegNettoWert = null;

            // For a Quittung, the first text article carries the signature text and an optional
            // second one carries the net value text. nettoWert is taken from AmountIncl. For other
            // document types it stays null, and the later negation leaves it null.
            if (verkauf.Belegtyp == BelegTyp.Quittung)
            {
                // Find if the non printable articles for receipt still exists
                var textArts = _wc.TempVerkauf.GetAllTextArticles().ToList();
                var signatureArticle = textArts.FirstOrDefault();

                if (signatureArticle != null)
                {
                    signatureString = _wc.TempVerkauf.getText(signatureArticle);
                }
                else
                {
                    signatureString = string.Empty;
                }

                // With only one text article, nettoBelegNettoWert stays null.
                if (textArts.Count() >= 2)
                {
                    nettoBelegNettoWert = _wc.TempVerkauf.getText(textArts[1]);
                }

                nettoWert = verkauf.AmountIncl;
            }


            // Cash and temporary cash sales are printed with document type Bankeinzug.
            if (verkauf.Zahlart == ZKonditionenKondi.cash || verkauf.Zahlart == ZKonditionenKondi.temporaryCash)
            {
                verkauf.Belegtyp = BelegTyp.Bankeinzug;
            }

            // For BON Print, set optional parameters
            reprintOrStornoData.FahrerID = verkauf.FahrerID;
            reprintOrStornoData.RowCount = verkauf.ArticleCount;
            reprintOrStornoData.PrintCount = verkauf.PrintCount;
            reprintOrStornoData.VerkaufsDate = verkauf.VerkaufsDatum;
            reprintOrStornoData.TourID = verkauf.TourID;
            reprintOrStornoData.BestellID = verkauf.BestellID;

            // If origin start type is erstdruck but printCount is >0, redirect it to rewrite mode
            if (reprintOrStornoData.StartDruck == printStartTyp.erstdruck && verkauf.PrintCount > 0)
                reprintOrStornoData.StartDruck = printStartTyp.wiederholung;

            // Values are negated for a cancellation. They are also negated for a receipt already
            // marked cancelled when the start type has the value zero. For example, a nettoWert of
            // 12.50 becomes -12.50.
            if (reprintOrStornoData.StartDruck == printStartTyp.storno || (reprintOrStornoData.OldStornoKZ == VerkaufStornoKZ.Storno && reprintOrStornoData.StartDruck == 0))
            {
                NegateTempSaleQuantities();

                nettoWert = -nettoWert;
            }

            // The caller's finally block switches back to the normal culture.
            CultureInfoLoader.LoadCustomerCultureInfo(_wc);

            var druckTyp = reprintOrStornoData.StartDruck switch
            {
                printStartTyp.erstdruck => PrintDruckTyp.Normal,
                printStartTyp.storno => PrintDruckTyp.Storno,
                _ => PrintDruckTyp.Wiederholung,
            };

            // CancelOrReprintReceipt reads OldStornoKZ after printing to mark the receipt as
            // cancelled.
            if(reprintOrStornoData.StartDruck == printStartTyp.storno)
            { 
                // Stornoprint only by single receipt and that is always the case here 
                reprintOrStornoData.OldStornoKZ = VerkaufStornoKZ.Storno;
            }

            return PrintSaleHelper.StartPrinter(_wc.TempVerkauf, ref belegTyp, verkauf.Zahlart, druckTyp, out hauptVerkID, out var childPrintCancel,
                out var printerBereichsCountDict, reprintOrStornoData, nettoWert, signatureString, nettoBelegNettoWert, returnSheetReprint: false);
        }

        /// <summary>
        /// Removes the receipt parameter so it does not stay in the work context after this view is
        /// closed.
        /// </summary>
        public override void Dispose()
        {
            _wc.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.Receipt);

            base.Dispose();
        }
    }
}
