/*
 * Builds the tour-end summary screen from the current work context. The constructor loads the
 * tour's positions, expands the visible ones and fills Products with each product's start and end
 * onboard amounts. When no position is closed, the constructor runs the play command at once
 * instead of showing the summary. The play command (Done) may capture and store a signature, then
 * disposes the view model, waits for the view to close and runs the continuation action. Cancel
 * runs the cancel action instead. Both actions are taken from the work context once, in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Signature;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Print.Helper;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Work.Helper.Image;

namespace DortaRia.Core.ViewModels;

public class TourSummaryViewModel : DortaRiaBaseViewModel, ITourSummaryViewModel, IPlayButtonLayout
{
    private readonly IWorkContext _workContext;
    private readonly Action _continuationAction;
    private readonly Action _cancelAction;

    public ObservableCollection<TourPosition> VisibleTourPositions { get; }

    public List<Product> Products { get; set; }

    public bool IsPlayButtonEnabled => true;

    public IMvxCommand PlayButtonClickedCommand =>
        new MvxCommandWithWaitDialog(Done, ViewIsNotClosing);

    public IMvxCommand<TourPosition> TourPositionClickCommand =>
            new MvxCommand<TourPosition>(OnTourPositionClickCommand);


    public void Cancel()
    {
        // Makes sure the cancel action and Dispose run only while the view is not already closing.
        if (ViewIsNotClosing())
        {
            _cancelAction();
            Dispose();
        }
    }

    public TourSummaryViewModel()
    {
        // Without an initialized work context the constructor stops here, so the actions, Products
        // and VisibleTourPositions stay unset.
        if (!UI.IsWorkContextInitialized(out _workContext))
        {
            return;
        }

        try
        {
            Products = [];
            _continuationAction = _workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone);
            _cancelAction = _workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionCancel);
            var tourPositions = DBLoader.LoadTourPositions(_workContext.TM.TourID);
            // On this path VisibleTourPositions is never assigned and Products stays empty.
            if (tourPositions.Any(tp => tp.Closed) == false)
            {
                //Aufbereitung abgeschlossen, beenden und zurück zur Tourenliste
                PlayButtonClickedCommand.Execute(null);
                return;
            }

            VisibleTourPositions = TourPositionsLoader.GetVisibleTourPositions(_workContext, tourPositions);

            //Alle Tourpositionen ausklappen
            foreach (var tourPosition in VisibleTourPositions)
            {
                tourPosition.Expanded = true;
                tourPosition.ShowTimeAndContactDetail = false;
            }

            /* Mitnahme- und Bedarfs- und Retourmenge */
            var tourResultProductAmountsForAllProducts = ProductSummaryDb.GetProductSummaryForTour(
            _workContext.DB, _workContext.TM.TourID, false, ProductMode.AllProducts);

            foreach (TripProductGroup po in tourResultProductAmountsForAllProducts)
            {
                Products.Add(new ProductOrder()
                {
                    ProductId = po.ProductId,
                    ShortName = po.ProductName,
                    PlannedUnit = po.Unit,
                    StartTourAmount = Math.Round((double)(po.OnboardStart ?? 0), (int)po.QuantityDecimalPlaces),
                    StockAmount = (double)(po.OnboardEnd ?? 0),
                });
            }
        }
        catch (Exception ex)
        {
            // Errors are only logged, so the view keeps whatever was filled before the failure.
            Log.Error(ex , "Info", "Error occured while showing tour summary.");
        }
    }

    private void Done()
    {
        // Run from the constructor (no stop closed), the signature and the close wait for the view:
        // a dialog opened before it would sit under it and the view could not be disposed.
        UI.WaitUntilViewIsShown(this);
        if (_workContext.DB.svz.CaptureSignatureAtTourSummary > 0 && _workContext.DB.svz.SalesProtocolMode == SalesProtocolMode.SalesFromTrip)
        {
            var signatureDialog = UI.Resolve<ISignatureDialog>();
            signatureDialog.Initialize(null, _workContext.DB.svz.CaptureSignatureAtTourSummary, true);
            var (lastImage, signatoryName, _) = signatureDialog.ShowDialog();
            // A missing image or blank name returns before Dispose, so the view stays open, the
            // continuation does not run, and play can be pressed again.
            if (lastImage == null || signatoryName == null || string.IsNullOrWhiteSpace(signatoryName))
            {
                return;
            }

            // The signature image is zipped with the password from the settings and then stored
            // against the tour.
            var zippedBytes = SignatureHelper.Zip(lastImage, _workContext.DB.PPCCManage.Settings.ZIPPassword);
            SignatureDb.SaveTourSummarySignature(
                _workContext.TM.TourID,
                zippedBytes,
                signatoryName);
        }

        // Dispose comes before waiting for the close so the view can shut down. The continuation
        // runs only after the view is gone.
        Dispose();
        UI.WaitUntilViewIsClosed(this);
        _continuationAction?.Invoke();
    }

    private void OnTourPositionClickCommand(TourPosition tourPosition)
    {
        // Toggles a single position. The constructor starts all visible positions expanded.
        tourPosition.Expanded = !tourPosition.Expanded;
    }
}
